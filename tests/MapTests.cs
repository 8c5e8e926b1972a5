/*
 * Builds map scenes from prepared progress and checks which mission buttons are laid out, with
 * their prefabs, mission indices and positions, and which other buttons show. Missions 0 and 1 are
 * the tutorial missions; after the tutorials, the buttons take the first missions from 2 on that
 * are not marked done.
 */
using UnityEngine;
using Xunit;

public class MapTests : SceneTest
{
    [Fact]
    public void AfterTheTutorialsTheMapShowsTheFirstIncompleteMissions()
    {
        this.progress.tutorialsState = 49;
        // With missions 2 to 5 done, buttons go to 6, 7 and 8, using the boss, timeLimit and
        // killAll prefabs, each at the x of its slot in list_missionPos.
        for (int i = 2; i < 6; i++)
        {
            this.progress.missionPrecess[i] = true;
        }
        this.progress.freeSpinCount = 1;
        this.setting.completecntbyMpFive = 1;
        this.setting.notShowAdThisSession = true;
        GameEntry entry = new MapScene().entry;

        Assert.Equal(3, entry.mapButtonPanel.childCount);
        string[] prefabs = { "bossMapButton(Clone)", "timeLimitMapButton(Clone)", "killAllMapButton(Clone)" };
        for (int i = 0; i < 3; i++)
        {
            GameObject button = Child(entry.mapButtonPanel, i);
            Assert.Equal(prefabs[i], button.name);
            Assert.Equal(6 + i, button.GetComponent<MapButton>().missionIndex);
            Assert.Equal(this.setting.list_missionPos[i].x, button.transform.localPosition.x);
        }
        Assert.True(entry.dailyTaskBtn.activeSelf);
        Assert.True(entry.spinnerNewSignObject.activeSelf);
        Assert.True(entry.btnBigGift.activeSelf);
        Assert.True(entry.btnSpecialOff.activeSelf);
        Assert.True(entry.fromFirstLoadObject.activeSelf);

        // A second scene in the same run hides the first-load object.
        entry = new MapScene().entry;
        Assert.False(entry.fromFirstLoadObject.activeSelf);
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(4, 3)]
    [InlineData(73, 4)]
    [InlineData(142, 5)]
    public void TheButtonCountFollowsTheMissionsDone(int done, int buttons)
    {
        this.progress.tutorialsState = 49;
        for (int i = 2; i < 2 + done; i++)
        {
            this.progress.missionPrecess[i] = true;
        }
        // With 142 done, four slots are drawn at random, and this seed draws 124 twice.
        Random.InitState(14);
        Transform panel = new MapScene().entry.mapButtonPanel;
        Assert.Equal(buttons, panel.childCount);
        var missions = new System.Collections.Generic.HashSet<int>();
        for (int i = 0; i < buttons; i++)
        {
            // Add returns false on a repeat, so two buttons with the same mission fail the test.
            Assert.True(missions.Add(Child(panel, i).GetComponent<MapButton>().missionIndex));
        }
    }

    [Fact]
    public void ASecondVisitReadsTheSavedPositions()
    {
        this.progress.tutorialsState = 49;
        // The first visit saves mission 2 at position 0 of missionInfoList.
        new MapScene();
        this.setting.refreshGameSetting();
        Assert.Equal(2, this.progress.missionInfoList[0].index);
        Vector2 first = this.setting.list_missionPos[0];
        // A changed slot in list_missionPos shows that the second visit takes its position from
        // the saved info; the slot is put back because the settings are shared.
        this.setting.list_missionPos[0] = new Vector2(7f, 8f);

        Transform button = new MapScene().entry.mapButtonPanel.GetChild(0);
        this.setting.list_missionPos[0] = first;
        Assert.Equal(first.x, button.localPosition.x);
        Assert.Equal(first.y, button.localPosition.y);
        // The second visit adds no entry to the saved list.
        Assert.Single(this.progress.missionInfoList);
    }

    [Theory]
    [InlineData(15, "Tutorials_Story_0", 0)]
    [InlineData(48, "Tutorials_Story_1", 1)]
    public void DuringTheTutorialsTheMapShowsOneTutorialMission(int state, string name, int mission)
    {
        this.progress.tutorialsState = state;
        GameObject button = Child(new MapScene().entry.mapButtonPanel, 0);
        Assert.Equal(name, button.name);
        Assert.Equal(mission, button.GetComponent<MapButton>().missionIndex);
    }

    [Fact]
    public void AHandedOverWeaponIsNotifiedOnce()
    {
        // The handed-over weapon is shown once and transmitObject is cleared, so the next scene
        // shows no notification.
        LevelController.GetInstance().transmitObject = new UserWeapon { id = "20012", owned = true };
        GameEntry entry = new MapScene().entry;
        Assert.True(entry.newWeaponNotification.gameObject.activeSelf);
        Assert.Equal("20012", entry.newWeaponNotification.weaponId);
        Assert.Null(LevelController.GetInstance().transmitObject);
        Assert.False(new MapScene().entry.newWeaponNotification.gameObject.activeSelf);
    }
}
