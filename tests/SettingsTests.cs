/*
 * Saves each kind of setting and progress value, then checks that refreshGameSetting reads them
 * back from PlayerPrefs.
 */
using UnityEngine;
using Xunit;

// The engine's and the settings' state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SettingsTests
{
    [Fact]
    public void SaveWritesWhatRefreshReadsBack()
    {
        GameZomSetting setting = GameZomSetting.GetInstance();
        setting.reset();
        setting.refreshGameSetting();
        // A reset leaves 145 mission flags.
        Assert.Equal(145, setting.playerConfiguration.missionPrecess.Length);
        setting.playerConfiguration.tutorialsState = 49;
        setting.playerConfiguration.missionPrecess[7] = true;
        setting.playerConfiguration.missionInfoList = new[] { new PlayerConfiguration.MissionInfo { index = 7, x = 5f, y = 6f } };
        setting.completecntbyMpFive = 2;
        setting.failTimes = 3;
        setting.save();
        // A name written straight into PlayerPrefs after the save still reaches failOfferGift, so
        // that value is read from PlayerPrefs on refresh.
        PlayerPrefs.SetString("fail_offer_gift_name", "P90M4");
        setting.refreshGameSetting();
        // A tutorialsState of 49 counts as the tutorials being over.
        Assert.True(setting.isTutorialsOver);
        Assert.True(setting.playerConfiguration.missionPrecess[7]);
        Assert.Equal(6f, setting.playerConfiguration.missionInfoList[0].y);
        Assert.Equal(2, setting.completecntbyMpFive);
        Assert.Equal(3, setting.failTimes);
        Assert.Equal("P90M4", setting.failOfferGift);
        // The static mission content loads along with the refresh, and mission 2 has the type
        // boss.
        Assert.Equal("boss", setting.staticMissionContent.missions[2].type);
    }
}
