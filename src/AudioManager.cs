/// <summary>
/// 音效开关打开时播放
/// </summary>
public class AudioManager : CSingleton<AudioManager>
{
    public void BtClick()
    {
        // The setting is read on each call, so turning it off silences the next click.
        if (SettingsCtro.settingsData.SoundEffect)
            AudioController.Play("click");
    }
}
