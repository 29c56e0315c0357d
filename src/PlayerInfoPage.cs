/*
 * Settings and account panel: the sound, music and vibration toggles write straight to
 * SettingsCtro, the withdraw button opens WithdrawUI, and quit opens the exit prompt from
 * TipsPopUp.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PlayerInfoPage : UIBase
{
    [Space]
    public Button closeBtn;
    public Toggle soundEffectTog;
    public Toggle musicTog;
    public Toggle shakeTog;
    public Button quitGameBtn;
    public Button withdrawBtn;

    [Space]
    public Image touImg;
    public Text nameTF;
    public Text idTF;
    public Text moneyNumTF;
    public Button tiBt;


    void Awake()
    {
        soundEffectTog.onValueChanged.AddListener(SoundEffectSwitch);
        musicTog.onValueChanged.AddListener(MusicSwitch);
        shakeTog.onValueChanged.AddListener(ShakeSwitch);
        quitGameBtn.onClick.AddListener(QuitGame);
        closeBtn.onClick.AddListener(Hide);
        tiBt.onClick.AddListener(() =>
        {
            AudioManager.Instance.BtClick();
            UIManager.Instance.Show<WithdrawUI>();
        });
    }

    public override void Show()
    {
        base.Show();
        // Toggles are set from saved settings on each Show; a Unity Toggle fires onValueChanged
        // when isOn actually changes, which runs the switch handlers.
        soundEffectTog.isOn = SettingsCtro.settingsData.SoundEffect;
        musicTog.isOn = SettingsCtro.settingsData.Music;
        shakeTog.isOn = SettingsCtro.settingsData.Shake;
        // redIcon is divided by 10000 and shown with two decimals, e.g. 12345 shows "1.23".
        moneyNumTF.text = (RedWithdrawData.Instance.redData.redIcon / 10000f).ToString("f2");       //显示及时更新
    }

    public override void Hide()
    {
        base.Hide();
        AudioManager.Instance.BtClick();
    }

    public void SoundEffectSwitch(bool value)
    {
        AudioManager.Instance.BtClick();
        SettingsCtro.Instance.SaveSoundEffectState(value);
    }

    public void MusicSwitch(bool value) 
    {
        AudioManager.Instance.BtClick();
        SettingsCtro.Instance.SaveMusicSatae(value);
    }

    public void ShakeSwitch(bool value) 
    {
        AudioManager.Instance.BtClick();
        SettingsCtro.Instance.SaveShakeState(value);
    }

    public void QuitGame()
    {
        AudioManager.Instance.BtClick();
        UIManager.Instance.GetBase<TipsPopUp>().OpenExitTips();
    }
}
