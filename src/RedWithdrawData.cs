/// <summary>
/// 红包余额,redIcon以万分之一元为单位
/// </summary>
public class RedWithdrawData : CSingleton<RedWithdrawData>
{
    public RedData redData = new RedData();

    public void ForChu()
    {
        RedData p = BayatGames.SaveGamePro.SaveGame.Load<RedData>("RedData.dat");
        // A missing save file keeps the empty RedData, so redIcon starts at 0.
        if (p != null)
            redData = p;
    }
}

public class RedData
{
    public int redIcon;
}
