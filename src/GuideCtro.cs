/*
 * Keeps the tutorial state in a static GuideData. ForChu replaces it with the copy saved in
 * "GuideData.dat" when one loads, and Save writes it back; until then the fresh defaults are used.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuideCtro : MonoSingleton<GuideCtro> {
    public static GuideData guideData = new GuideData();
  
    public void ForChu()
    {
        GuideData p = BayatGames.SaveGamePro.SaveGame.Load<GuideData>("GuideData.dat");
        if (p != null)
        {
            guideData = p;
        }
    }

    public static void Save()
    {
        BayatGames.SaveGamePro.SaveGame.Save("GuideData.dat", guideData);
    }
}

public class GuideData
{
    public bool isGuided;
    public bool guideSteal;
    public int guideIndex;
    public Dictionary<GuideType, int> guideDic;
    public List<bool> openList = new List<bool>();

    public GuideData()
    {
        isGuided = false;
        guideSteal = false;
        guideIndex = 0;
        guideDic = new Dictionary<GuideType, int>();
        // Seeds GuideType values 0 through 10 with 0, and openList with two false entries.
        for (int i = 0; i < 11; i++)
            guideDic.Add((GuideType)i, 0);
        for (int i = 0; i < 2; i++)
            openList.Add(false);
    }
}
