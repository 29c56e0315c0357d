// Stand-in for WeChat sign-in: there is no WeChat on this machine, so Login answers false, and the
// anonymous login calls back with a new id.
using System;

public class WeChatContral
{
    public static WeChatContral Instance = new WeChatContral();

    public void Login(Action<bool> callback)
    {
        callback(false);
    }

    public void NiMing(WeChat_AndroidHelps.Callback callback)
    {
        callback(Guid.NewGuid().ToString("N"));
    }
}

public class WeChat_AndroidHelps
{
    public delegate void Callback(string message);
}
