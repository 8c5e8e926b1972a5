using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads the levels, one instance. It remembers each level left, so that backLastLevel goes back one
/// level a call.
/// </summary>
public class LevelController
{
    public static StaticMissionContent.Mission nextMission;

    private static LevelController instance;

    public object transmitObject;

    private readonly Stack<string> lastLevels = new Stack<string>();

    public static LevelController GetInstance()
    {
        if (instance == null)
        {
            instance = new LevelController();
        }
        return instance;
    }

    public void loadLevel(string name)
    {
        this.lastLevels.Push(Application.loadedLevelName);
        Application.LoadLevel(name);
    }

    public void loadLevelAsync(string name)
    {
        this.lastLevels.Push(Application.loadedLevelName);
        Application.LoadLevelAsync(name);
    }

    /// <summary>
    /// Goes to the level through the scene "loading", which is not remembered.
    /// </summary>
    public void loadLevelWithLoadingScen(string name)
    {
        this.lastLevels.Push(Application.loadedLevelName);
        Application.LoadLevel("loading");
        Application.LoadLevelAsync(name);
    }

    public void backLastLevel()
    {
        if (this.lastLevels.Count > 0)
        {
            Application.LoadLevel(this.lastLevels.Pop());
        }
    }
}
