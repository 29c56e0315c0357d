/// <summary>
/// 通过引擎加载场景
/// </summary>
public class SceneManager
{
    public void LoadScene(string name)
    {
        // The full engine name is needed because this class is also called SceneManager.
        UnityEngine.SceneManagement.SceneManager.LoadScene(name);
    }
}
