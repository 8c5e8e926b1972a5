using UnityEngine;

/// <summary>
/// Each test starts from cleared PlayerPrefs, reloaded settings, a new first-load time and nothing
/// handed over by a previous scene.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        this.setting.refreshGameSetting();
        this.setting.notShowAdThisSession = false;
        GameZomSetting.firstLoadTime = Time.realtimeSinceStartup;
        LevelController.GetInstance().transmitObject = null;
        Application.LoadLevel("map");
    }

    protected GameZomSetting setting
    {
        get { return GameZomSetting.GetInstance(); }
    }

    protected PlayerConfiguration progress
    {
        get { return this.setting.playerConfiguration; }
    }

    protected static GameObject Child(Transform parent, int index)
    {
        return parent.GetChild(index).gameObject;
    }
}
