/*
 * Keeps login details in a static LoadData; ForChu replaces it with the saved "LoadData.dat" copy
 * when one loads, and Save writes it back.
 */
using UnityEngine;

public class LoadCtro : MonoSingleton<LoadCtro> {
    public static LoadData loadData = new LoadData();
  
    public void ForChu()
    {
        LoadData p = BayatGames.SaveGamePro.SaveGame.Load<LoadData>("LoadData.dat");
        if (p != null)
        {
            loadData = p;
        }
    }

    public static void Save()
    {
        BayatGames.SaveGamePro.SaveGame.Save("LoadData.dat", loadData);
    }
}
