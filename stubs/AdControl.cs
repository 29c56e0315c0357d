// Stand-in for the ad and analytics SDKs: events are logged, and a rewarded video counts as
// watched at once.
using UnityEngine;

public class AdControl
{
    public void UMTimesSave(string eventId)
    {
        Debug.Log("UMTimesSave " + eventId);
    }

    public void UMDaySave(string eventId, string value)
    {
        Debug.Log("UMDaySave " + eventId + " " + value);
    }

    public void ShowPicDeal(string place)
    {
        Debug.Log("ShowPicDeal " + place);
    }

    public void ShowRwAd(string place, AndroidControl.Callback callback)
    {
        Debug.Log("ShowRwAd " + place);
        callback();
    }
}

public class AndroidControl
{
    public delegate void Callback();
}
