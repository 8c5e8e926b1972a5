/*
 * Checks what the map scene's components do as time passes: Escape going back, the loading panel's
 * lifetime, the camera effect's rate and the loading start time.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class ComponentTests : SceneTest
{
    [Fact]
    public void EscapeHeldForSeveralFramesGoesBackOneLevel()
    {
        var scene = new MapScene();
        scene.Send("OnShop", null);
        scene.Send("OnTest", null);
        // Held over many frames for 0.5 seconds, Escape goes back only one level, from street to
        // shop; a new press goes back once more, to map.
        scene.Press(KeyCode.Escape);
        scene.Wait(0.5f);
        Assert.Equal("shop", Application.loadedLevelName);
        scene.Release(KeyCode.Escape);
        scene.Press(KeyCode.Escape);
        Assert.Equal("map", Application.loadedLevelName);
    }

    [Fact]
    public void TheLoadingPanelIsDestroyedAfterHalfASecond()
    {
        var scene = new MapScene();
        // The panel still exists at 0.4 seconds and is gone by 0.6.
        scene.Wait(0.4f);
        Assert.NotNull(GameObject("GamePanelLoading", scene));
        scene.Wait(0.2f);
        Assert.Null(GameObject("GamePanelLoading", scene));
    }

    [Fact]
    public void TheCameraEffectRateGrowsBySpeedEverySecond()
    {
        float start = Time.time;
        var scene = new MapScene();
        GamePanelCameraEffect effect = GameObject("GamePanelCameraEffect", scene).GetComponent<GamePanelCameraEffect>();
        effect.speed = 2f;
        scene.Wait(3f);
        // rate = speed × seconds = 2 × 3 = 6, checked to 3 decimal places.
        Assert.Equal(6f, effect.rate, 3);
        GamePanelUILoading loading = GameObject("GamePanelUILoading", scene).GetComponent<GamePanelUILoading>();
        // startTime is private, so reflection reads it; it is the Time.time of the scene's
        // creation.
        Assert.Equal(start, typeof(GamePanelUILoading).GetField("startTime", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(loading));
    }

    private static GameObject GameObject(string name, MapScene scene)
    {
        // Find returns null when no active object has the name, which lets a test check that an
        // object was destroyed.
        return scene.ActiveObjects().Find(obj => obj.name == name);
    }
}
