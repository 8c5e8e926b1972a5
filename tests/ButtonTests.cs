/*
 * Drives the map scene through its buttons, by handler name with Send, by child index with Click,
 * or by calling GameEntry methods directly, and checks which scene loads, which panels open and
 * what is handed to the next scene. Each test starts from the state SceneTest's constructor sets
 * up, and setting and progress read the same singletons the scene uses. Popups opened one after
 * another are appended under a shared parent, so the tests read them back by index in call order.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ButtonTests : SceneTest
{
    [Fact]
    public void MissionButtonsOpenTheInfoAndStartTheMission()
    {
        var scene = new MapScene();
        // Map button 0 opens a mission info of type killAll and selects mission 0 as the next
        // mission.
        scene.Click("mapButtonPanel", 0);
        // The info view is the first child laid under missionInfoParent.
        MissionInfoController info = Child(scene.entry.missionInfoParent, 0).GetComponent<MissionInfoController>();
        Assert.Equal("killAll", info.type);
        Assert.Same(this.setting.staticMissionContent.missions[0], LevelController.nextMission);

        // Starting the first tutorial story selects mission 1 and loads the street scene.
        scene.Send("OnStartTutorials1Story", null);
        Assert.Same(this.setting.staticMissionContent.missions[1], LevelController.nextMission);
        Assert.Equal("street", Application.loadedLevelName);

        // This fills the debug panel with buttons, which the click at index 5 reads; that button
        // selects mission 5.
        scene.Send("generateDebugStory", null);
        scene.Click("debugMapButtonPanel", 5);
        Assert.Same(this.setting.staticMissionContent.missions[5], LevelController.nextMission);
    }

    [Fact]
    public void SceneButtonsLoadTheirScenes()
    {
        var scene = new MapScene();
        // The two arrays are paired by index, so OnTools loads propsManager and OnWeaponManager
        // loads weapon; a new handler needs an entry in both.
        string[] methods = { "OnShop", "OnSpinner", "OnSlot", "OnTools", "OnWeaponManager", "OnEquipManager", "OnCasinoTable", "OnTest" };
        string[] levels = { "shop", "Spinner", "slot", "propsManager", "weapon", "Equip", "CasinoTable", "street" };
        for (int i = 0; i < methods.Length; i++)
        {
            scene.Send(methods[i], null);
            Assert.Equal(levels[i], Application.loadedLevelName);
        }
        // After these loads, the top bar's loading object is left showing.
        Assert.True(scene.entry.topBarLogic.loading.activeSelf);

        // The map's bank button records MAP as the source, hands "bank" over through
        // transmitObject and loads shop, where the bank is shown.
        scene.Send("OnPushToBankMap", null);
        Assert.Equal(GameZomSetting.BANK_SOURCE.MAP, this.setting.bankSource);
        Assert.Equal("bank", LevelController.GetInstance().transmitObject);
        Assert.Equal("shop", Application.loadedLevelName);
        // The bottom panel's bank button is checked only for its source, BOTTOMPANEL.
        scene.Send("OnPushToBank", null);
        Assert.Equal(GameZomSetting.BANK_SOURCE.BOTTOMPANEL, this.setting.bankSource);
        // The cash variant hands over "bank_cash" instead of "bank".
        scene.Send("OnPushToBankLuckOfMoneyCash", null);
        Assert.Equal("bank_cash", LevelController.GetInstance().transmitObject);
    }

    [Fact]
    public void GiftButtonsOpenTheirGifts()
    {
        GameEntry entry = new MapScene().entry;
        // The one-mao gift uses dialog type 0 and gives the dialog a reference back to the entry;
        // the big gift uses type 5.
        entry.OnGiftOneMao();
        Assert.True(entry.onemaoGiftPanel.activeSelf);
        Assert.Equal(0, GiftDialogController.dialogType);
        Assert.Same(entry, entry.onemaoGiftPanel.GetComponent<GiftDialogController>().curGameEntry);
        entry.OnGiftBig();
        Assert.Equal(5, GiftDialogController.dialogType);
        Assert.True(entry.bigGiftPanel.activeSelf);
        // With the reset settings this adds nothing; it only adds specialOffObject once
        // completecntbyMpFive is 1 and needPopupSpecialOff is set, as at 293, and it then clears
        // that flag.
        entry.OnGiftSpecialOff();
        Assert.Equal(0, entry.specialOffParent.childCount);
        // The sales payment view becomes child 0 at z -160, and the announcement after it becomes
        // child 1.
        entry.OnSalesOffPayment();
        Assert.Equal(-160f, Child(entry.specialOffParent, 0).transform.localPosition.z);
        entry.OnAnnouncement();
        Assert.Equal("Announcement(Clone)", Child(entry.specialOffParent, 1).name);
        this.setting.completecntbyMpFive = 1;
        this.setting.needPopupSpecialOff = true;
        entry.OnGiftSpecialOff();
        Assert.Equal("specialOffObject(Clone)", Child(entry.specialOffParent, 2).name);
        Assert.False(this.setting.needPopupSpecialOff);

        // In a new scene, with package 1 marked as paid, the one-mao panel stays hidden.
        entry = new MapScene().entry;
        PlayerPrefs.SetInt("offer_gift_package_pay_done_1", 1);
        entry.OnGiftOneMao();
        Assert.False(entry.onemaoGiftPanel.activeSelf);
    }

    [Fact]
    public void PopupsShowTheirData()
    {
        // The daily tasks, online rewards and luck of money views land under specialOffParent as
        // children 0, 1 and 2, the endless sniper view under missionInfoParent, and the profile
        // opens its own panel.
        GameEntry entry = new MapScene().entry;
        // One task marked done shows as a done count of 1.
        this.setting.dailyTaskController.done[0] = true;
        entry.OnDailyTasks();
        entry.OnOnlineRewards();
        // The luck of money view takes 30 cash and sits at z -140.
        entry.ShowLuckOfMoney(new Resource { cash = 30, gold = 2 });
        entry.OnEndlessSniper();
        entry.OnProfile();
        DailyTaskViewController tasks = Child(entry.specialOffParent, 0).GetComponent<DailyTaskViewController>();
        Assert.Equal(1, tasks.done);
        Assert.Same(entry, tasks.gameEntry);
        OnlineRewardsViewController rewards = Child(entry.specialOffParent, 1).GetComponent<OnlineRewardsViewController>();
        Assert.True(rewards.ready);
        Assert.Same(entry.topBarLogic, rewards.topBarLogic);
        LuckOfMoneyController money = Child(entry.specialOffParent, 2).GetComponent<LuckOfMoneyController>();
        Assert.Equal(30, money.cash);
        Assert.Equal(-140f, money.transform.localPosition.z);
        Assert.Same(entry, Child(entry.missionInfoParent, 0).GetComponent<EndlessSniperMissionViewController>().gameEntry);
        Assert.True(entry.profilePanel.activeSelf);
    }

    [Fact]
    public void HoldingTheRateButtonFor4SecondsGivesGoldOncePerPress()
    {
        // Holding for 4.1 seconds pays 100 cash and 5 gold into the top bar, and 5 more seconds of
        // holding pay nothing more, so progress still has 100.
        var scene = new MapScene();
        scene.Send("OnPressRateBtn", null);
        scene.Wait(4.1f);
        Assert.Equal(100, scene.entry.topBarLogic.cash);
        Assert.Equal(5, scene.entry.topBarLogic.gold);
        scene.Wait(5f);
        Assert.Equal(100, this.progress.cash);

        // A second press released after 3 seconds, then left for 2 more, pays nothing: the 4
        // seconds must be one unbroken hold.
        scene.Send("OnPressRateBtn", null);
        scene.Wait(3f);
        scene.Send("OnReleaseRateBtn", null);
        scene.Wait(2f);
        Assert.Equal(100, this.progress.cash);
    }

    [Fact]
    public void APaymentRefreshesTheButtonsAfterTheTutorials()
    {
        GameEntry entry = new MapScene().entry;
        // OnPaySuccess copies progress gold, here 7, into the top bar; with the reset tutorial
        // state, the daily task button stays hidden.
        this.progress.gold = 7;
        entry.OnPaySuccess();
        Assert.Equal(7, entry.topBarLogic.gold);
        Assert.False(entry.dailyTaskBtn.activeSelf);

        // With tutorialsState 49 and all three daily rewards collected, a payment hides the
        // special-off button, which was shown by hand, and the daily task button.
        this.progress.tutorialsState = 49;
        entry = new MapScene().entry;
        entry.specialOffBtn.SetActive(true);
        this.setting.dailyTaskController.collected = new[] { true, true, true };
        entry.OnPaySuccess();
        Assert.False(entry.specialOffBtn.activeSelf);
        Assert.False(entry.dailyTaskBtn.activeSelf);
    }

    [Fact]
    public void TheDebugPanelLaysAButtonPerMissionAndResets()
    {
        GameEntry entry = new MapScene().entry;
        // OnDebug toggles the debug object: the first call shows it and the call at 379 hides it.
        entry.OnDebug();
        Assert.True(entry.debugMissionGameObject.activeSelf);
        entry.generateDebugStory();
        // One button for each mission, 145 of them, the same count as the mission flags.
        Assert.Equal(145, entry.debugMapButtonPanel.childCount);
        // Buttons 0 and 1 share the first row 200 apart at y 90, and button 6 starts the next row
        // 90 lower at x -100; only x and y are compared.
        Vector3[] positions = { new Vector3(-100f, 90f, -1f), new Vector3(100f, 90f, -1f), new Vector3(-100f, 0f, -1f) };
        int[] buttons = { 0, 1, 6 };
        for (int i = 0; i < 3; i++)
        {
            Transform button = entry.debugMapButtonPanel.GetChild(buttons[i]);
            Assert.Equal(buttons[i], button.gameObject.GetComponent<DebugMapButton>().missionIndex);
            Assert.Equal(positions[i].x, button.localPosition.x);
            Assert.Equal(positions[i].y, button.localPosition.y);
        }
        entry.OnDebug();
        Assert.False(entry.debugMissionGameObject.activeSelf);

        this.progress.tutorialsState = 49;
        this.setting.save();
        // Loading shop first shows that the reset itself loads map, and does not just stay in the
        // current scene.
        LevelController.GetInstance().loadLevel("shop");
        // The reset brings a saved tutorialsState of 49 back to 0.
        entry.OnDebugReset();
        Assert.Equal(0, this.progress.tutorialsState);
        Assert.Equal("map", Application.loadedLevelName);
    }

    [Fact]
    public void ReleasingEscapeSavesTheProgress()
    {
        // refreshGameSetting reloads from PlayerPrefs and drops unsaved changes, so 20 only
        // survives once Escape is released: the save runs on release, not on press.
        var scene = new MapScene();
        this.progress.tutorialsState = 20;
        scene.Press(KeyCode.Escape);
        this.setting.refreshGameSetting();
        Assert.Equal(0, this.progress.tutorialsState);
        this.progress.tutorialsState = 20;
        scene.Release(KeyCode.Escape);
        this.setting.refreshGameSetting();
        Assert.Equal(20, this.progress.tutorialsState);
    }

    [Fact]
    public void AnItemIsEquippedWhenNothingIsEquipped()
    {
        GameEntry entry = new MapScene().entry;
        // 20016 is equipped because nothing is; 20012 does not replace it, and the refresh shows
        // the choice was saved.
        entry.tryEquipAutomatic(new WeaponConfiguration.ShopItem { id = "20016" });
        entry.tryEquipAutomatic(new WeaponConfiguration.ShopItem { id = "20012" });
        this.setting.refreshGameSetting();
        Assert.Equal("20016", this.progress.equippedWeapon);
    }

    [Fact]
    public void PlaySendsAnAnalyticsEventUnlessALevelIsLoading()
    {
        var scene = new MapScene();
        // The analytics events are written to Console, so output is captured and always restored
        // in finally, leaving later tests' console intact.
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            // Only the first Play logs; after OnShop starts loading a level, the second Play sends
            // nothing.
            scene.Send("ClickPlay", null);
            scene.Send("OnShop", null);
            scene.Send("ClickPlay", null);
        }
        finally
        {
            Console.SetOut(console);
        }
        // Splitting on the event text gives one more part than there are occurrences, so Length -
        // 1 counts them.
        Assert.Equal(1, output.ToString().Split("Analytics event: UI, Click UI, Play").Length - 1);
    }
}
