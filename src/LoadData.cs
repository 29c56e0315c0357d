/*
 * Login state with name, icon and userId; the constructor starts logged out with empty strings and
 * no icon.
 */
using UnityEngine;

public class LoadData
{
    public bool isLogin;
    public string name;
    public Sprite icon;
    public string userId;

    public LoadData()
    {
        isLogin = false;
        name = "";
        icon = null;
        userId = "";
    }
}
