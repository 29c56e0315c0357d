/// <summary>
/// Holds the sound, music and vibration switches in a static SettingsData loaded from
/// "SettingsData.dat" by ForChu. Each setter changes one field and saves at once, and the music
/// setter also sets the "music" category volume to 100 or 0. All three switches default to on.
/// </summary>
public class SettingsCtro : CSingleton<SettingsCtro>
{
    public static SettingsData settingsData = new SettingsData();

    public void ForChu()
    {
        SettingsData p = BayatGames.SaveGamePro.SaveGame.Load<SettingsData>("SettingsData.dat");
        if (p != null)
            settingsData = p;
    }

    public void Save()
    {
        BayatGames.SaveGamePro.SaveGame.Save("SettingsData.dat", settingsData);
    }


    public void SaveSoundEffectState(bool state)
    {
        settingsData.SoundEffect = state;
        Save();
    }

    public void SaveMusicSatae(bool state)
    {
        settingsData.Music = state;
        AudioController.GetCategory("music").Volume = state ? 100 : 0;
        Save();
    }

    public void SaveShakeState(bool state)
    {
        settingsData.Shake = state;
        Save();
    }
}

public class SettingsData
{
    public bool SoundEffect = true;
    public bool Music = true;
    public bool Shake = true;
}
