/*
 * Builds the map scene in code and drives it for tests and the console. It creates GameEntry and
 * fills each of its public GameObject or Transform fields with a new object named after the field.
 * It hangs all but the prefabs under "UI Root" and adds the scripts that buttons and panels call.
 * It then loads level "map" and sends Start to the objects active at that moment. Afterwards
 * Press, Release and Wait run frames, and each frame advances Time, sends Update and clears the
 * one-frame key states. ActiveObjects and Describe read the same two roots.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the engine's part for the map scene: builds the scene as the engine would load it, sends
/// Start, runs frames, and delivers button presses and keys. The tests use this scene too.
/// </summary>
public class MapScene
{
    // GameEntry's prefabs stay outside the scene.
    private static readonly string[] Prefabs =
    {
        "mapButton", "killAllMapButton", "protectMapButton", "bossMapButton", "timeLimitMapButton", "missionInfoObject",
        "dailyTaskObject", "onlineRewardObject", "endlessSniperMissionGameObject", "specialOffObject", "luckOfMoneyGameObject", "panelHint"
    };

    // What the code shows with SetActive(true) starts hidden.
    private static readonly string[] Hidden =
    {
        "debugMissionGameObject", "fromFirstLoadObject", "profilePanel", "onemaoGiftPanel", "bigGiftPanel", "commendweaponPanel",
        "spinnerBtn", "btnBigGift"
    };

    public readonly GameEntry entry;

    /// <summary>
    /// Only the GameEntry object and "UI Root" are walked, so an object whose parent chain reaches
    /// neither is never started, updated or described.
    /// </summary>
    private readonly List<GameObject> roots = new List<GameObject>();

    public MapScene()
    {
        var uiRoot = new GameObject("UI Root");
        this.entry = new GameObject("GameEntry").AddComponent<GameEntry>();
        this.roots.Add(this.entry.gameObject);
        this.roots.Add(uiRoot);
        // GetFields() with no flags returns the public fields, static ones included, and only
        // GameObject and Transform fields get an object.
        foreach (FieldInfo field in typeof(GameEntry).GetFields())
        {
            if (field.FieldType != typeof(GameObject) && field.FieldType != typeof(Transform))
            {
                continue;
            }
            var obj = new GameObject(field.Name);
            // A Transform field gets the new object's transform, since SetValue needs a value of
            // the field's own type.
            field.SetValue(this.entry, field.FieldType == typeof(GameObject) ? (object)obj : obj.transform);
            // Prefabs are left without a parent, so they stay outside ActiveObjects: they get no
            // Start or Update and don't show in Describe.
            if (Array.IndexOf(Prefabs, field.Name) < 0)
            {
                obj.transform.parent = uiRoot.transform;
            }
            // Objects in Hidden start inactive, so they and all their children stay out of
            // ActiveObjects until something activates them.
            obj.SetActive(Array.IndexOf(Hidden, field.Name) < 0);
        }
        // Both fields were filled by the loop above, and moving the panel under the debug mission
        // object hides the panel whenever that object is hidden.
        this.entry.debugMapButtonPanel.parent = this.entry.debugMissionGameObject.transform;
        // The four mission buttons get GameEntry through their gameEntry field, so their OnClick
        // calls reach this scene's GameEntry.
        foreach (GameObject button in new[] { this.entry.killAllMapButton, this.entry.protectMapButton, this.entry.bossMapButton, this.entry.timeLimitMapButton })
        {
            button.AddComponent<MapButton>().gameEntry = this.entry;
        }
        this.entry.mapButton.AddComponent<DebugMapButton>().gameEntry = this.entry;
        this.entry.missionInfoObject.AddComponent<MissionInfoController>();
        this.entry.dailyTaskObject.AddComponent<DailyTaskViewController>();
        this.entry.onlineRewardObject.AddComponent<OnlineRewardsViewController>();
        this.entry.endlessSniperMissionGameObject.AddComponent<EndlessSniperMissionViewController>();
        this.entry.specialOffObject.AddComponent<SpecialOffPopupController>();
        this.entry.luckOfMoneyGameObject.AddComponent<LuckOfMoneyController>();
        this.entry.onemaoGiftPanel.AddComponent<GiftDialogController>();
        this.entry.bigGiftPanel.AddComponent<GiftDialogController>();
        this.entry.commendweaponPanel.AddComponent<CommendWeaponDialogCtrl>();
        // The bar starts active, and its Loading child below starts hidden, so showLoading makes
        // "Loading" appear in Describe.
        this.entry.topBarLogic = this.Add<TopBarLogic>(uiRoot.transform, "TopBar", true);
        this.entry.topBarLogic.loading = new GameObject("Loading");
        this.entry.topBarLogic.loading.transform.parent = this.entry.topBarLogic.transform;
        this.entry.topBarLogic.loading.SetActive(false);
        // The notification starts inactive and is not described until it is activated.
        this.entry.newWeaponNotification = this.Add<NewWeaponNotification>(uiRoot.transform, "NewWeaponNotification", false);
        this.Add<GameScenKeyEvent>(uiRoot.transform, "GameScenKeyEvent", true);
        this.Add<GamePanelLoadingController>(uiRoot.transform, "GamePanelLoading", true);
        this.Add<GamePanelUILoading>(uiRoot.transform, "GamePanelUILoading", true);
        this.Add<GamePanelCameraEffect>(uiRoot.transform, "GamePanelCameraEffect", true);
        // The level is loaded before Start is sent, so Start already sees "map" as the loaded
        // level.
        Application.LoadLevel("map");
        // Start goes only to the objects active at this point; an object activated later never
        // gets Start from this class.
        foreach (GameObject obj in this.ActiveObjects())
        {
            obj.SendMessage("Start");
        }
    }

    /// <summary>
    /// Creates a child of parent with the given active state and returns the new component, not its
    /// GameObject.
    /// </summary>
    private T Add<T>(Transform parent, string name, bool active) where T : Component
    {
        var obj = new GameObject(name);
        obj.transform.parent = parent;
        obj.SetActive(active);
        return obj.AddComponent<T>();
    }

    /// <summary>
    /// A message to GameEntry, as a button sends it.
    /// </summary>
    public void Send(string method, object value)
    {
        this.entry.gameObject.SendMessage(method, value);
    }

    /// <summary>
    /// OnClick to the n-th button under the GameEntry field named panel.
    /// </summary>
    public void Click(string panel, int n)
    {
        // A name that is not a public GameEntry field makes GetField return null and this line
        // throw, and a GameObject field fails the cast; Program prints either exception.
        var transform = (Transform)typeof(GameEntry).GetField(panel).GetValue(this.entry);
        transform.GetChild(n).gameObject.SendMessage("OnClick");
    }

    public void Press(KeyCode key)
    {
        // One frame follows the press, so Update sees GetKeyDown true in that frame only, because
        // Frame clears it at the end.
        Input.Press(key);
        this.Frame();
    }

    public void Release(KeyCode key)
    {
        Input.Release(key);
        this.Frame();
    }

    /// <summary>
    /// Frames of 1/30 s for the given time.
    /// </summary>
    public void Wait(float seconds)
    {
        // The frame count is the time times 30, rounded: Wait(0.5) runs 15 frames, while
        // Wait(0.01) gives 0.3, which rounds to no frames.
        for (int i = 0; i < Math.Round(seconds * 30f); i++)
        {
            this.Frame();
        }
    }

    private void Frame()
    {
        // Time moves before the Updates, so every Update of a frame sees the same advanced time.
        Time.Advance(1f / 30f);
        // The list is taken before any Update, so an object activated in this frame gets its first
        // Update next frame, and one deactivated still gets this one.
        foreach (GameObject obj in this.ActiveObjects())
        {
            obj.SendMessage("Update");
        }
        // Presses and releases are cleared only after all Updates, so each object sees them once.
        Input.EndFrame();
    }

    public List<GameObject> ActiveObjects()
    {
        var list = new List<GameObject>();
        foreach (GameObject root in this.roots)
        {
            this.AddActive(root.transform, list);
        }
        return list;
    }

    /// <summary>
    /// Walks depth first, parents before children; an inactive object hides its whole subtree, even
    /// children whose own flag is true.
    /// </summary>
    private void AddActive(Transform transform, List<GameObject> list)
    {
        if (!transform.gameObject.activeSelf)
        {
            return;
        }
        list.Add(transform.gameObject);
        for (int i = 0; i < transform.childCount; i++)
        {
            this.AddActive(transform.GetChild(i), list);
        }
    }

    /// <summary>
    /// What a player sees: the level, and each active object (name, parent, position) with the
    /// public fields of its components (their static ones too), GameEntry's own aside.
    /// </summary>
    public List<string> Describe()
    {
        var lines = new List<string> { "level " + Application.loadedLevelName };
        foreach (GameObject obj in this.ActiveObjects())
        {
            Transform parent = obj.transform.parent;
            // The position is local, relative to the parent named in the line.
            string line = obj.name + " in " + (parent == null ? "scene" : parent.name) + " at " + obj.transform.localPosition;
            foreach (MonoBehaviour component in obj.GetComponents<MonoBehaviour>())
            {
                if (component is GameEntry)
                {
                    continue;
                }
                // Static fields are included, so values such as GiftDialogController.dialogType
                // show on every object with that component.
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
                {
                    object value = field.GetValue(component);
                    // A Unity object prints as its name and null prints as "null", so references
                    // compare by name between two Describe calls.
                    line += " " + field.Name + "=" + (value is UnityEngine.Object ? ((UnityEngine.Object)value).name : value ?? "null");
                }
            }
            lines.Add(line);
        }
        return lines;
    }
}
