// Stand-in for the audio toolkit's AudioController: categories with a volume, and Play, which logs
// the sound that would play.
using System.Collections.Generic;
using UnityEngine;

public class AudioCategory
{
    public float Volume = 100;
}

public static class AudioController
{
    static Dictionary<string, AudioCategory> categories = new Dictionary<string, AudioCategory>();

    public static AudioCategory GetCategory(string name)
    {
        if (!categories.ContainsKey(name))
            categories[name] = new AudioCategory();
        return categories[name];
    }

    public static void Play(string audioID)
    {
        Debug.Log("AudioController.Play " + audioID);
    }
}
