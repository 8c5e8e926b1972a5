/*
 * Checks the offers the map opens when it is entered after a failure, the timed special offer, and
 * the weapon offer from OnLevelHardOfferWeapon. Each waits until 360 seconds have passed since the
 * first-load time that SceneTest records, so Time.Advance(361) passes that point and 359 falls
 * short. The names of the failure offers are joined in fail_offer_gift_name.
 */
using UnityEngine;
using Xunit;

public class OfferTests : SceneTest
{
    [Fact]
    public void FailOffersComeInOrderEachRecordedOnce()
    {
        this.progress.tutorialsState = 49;
        this.setting.completecntbyMpFive = 1;
        Time.Advance(361f);
        // Each failure opens the next weapon, in the order P90, M4, M249, yangdao, adds its name
        // to the record and sets failTimes back to 0.
        int[] weapons = { 20016, 20012, 20014, 20006 };
        string[] names = { "P90", "M4", "M249", "yangdao" };
        string recorded = string.Empty;
        for (int i = 0; i < 4; i++)
        {
            this.setting.failTimes = 1;
            GameEntry entry = new MapScene().entry;
            recorded += names[i];
            Assert.True(entry.commendweaponPanel.activeSelf);
            Assert.Equal(weapons[i], CommendWeaponDialogCtrl.weaponId);
            Assert.Equal(recorded, PlayerPrefs.GetString("fail_offer_gift_name"));
            Assert.Equal(0, this.setting.failTimes);
            // The fail offer opened, so the timed special offer waits.
            Assert.Equal(0, entry.specialOffParent.childCount);
        }
        // The fifth failure opens the big gift, which is recorded as "BigGift".
        this.setting.failTimes = 1;
        Assert.True(new MapScene().entry.bigGiftPanel.activeSelf);
        Assert.Equal(recorded + "BigGift", PlayerPrefs.GetString("fail_offer_gift_name"));

        // After all five, a 30% draw (24 of 100 with this seed) picks the one unpaid offer left.
        for (int id = 2; id <= 5; id++)
        {
            PlayerPrefs.SetInt("offer_gift_package_pay_done_" + id, 1);
        }
        this.setting.failTimes = 1;
        Random.InitState(1);
        Assert.True(new MapScene().entry.bigGiftPanel.activeSelf);
        // The failure is used up even when the offer is drawn at random.
        Assert.Equal(0, this.setting.failTimes);
    }

    [Fact]
    public void APaidOrOwnedWeaponDeclinesItsOffer()
    {
        this.progress.tutorialsState = 49;
        // With package 2 paid and weapon 20012 owned, neither of the first two offers opens, yet
        // each uses up its failure and is still recorded, which gives "P90M4".
        PlayerPrefs.SetInt("offer_gift_package_pay_done_2", 1);
        this.progress.weapons.Add(new UserWeapon { id = "20012", owned = true });
        Time.Advance(361f);
        for (int i = 0; i < 2; i++)
        {
            this.setting.failTimes = 1;
            Assert.False(new MapScene().entry.commendweaponPanel.activeSelf);
            Assert.Equal(0, this.setting.failTimes);
        }
        Assert.Equal("P90M4", this.setting.failOfferGift);
    }

    [Fact]
    public void NoOfferOpensBefore360Seconds()
    {
        this.progress.tutorialsState = 49;
        this.setting.failTimes = 1;
        this.setting.completecntbyMpFive = 1;
        Time.Advance(359f);
        // Before 360 seconds nothing opens and the failure is kept for later.
        GameEntry entry = new MapScene().entry;
        Assert.False(entry.commendweaponPanel.activeSelf);
        Assert.Equal(0, entry.specialOffParent.childCount);
        Assert.Equal(1, this.setting.failTimes);
        Assert.False(entry.OnLevelHardOfferWeapon());
    }

    [Fact]
    public void TheTimedSpecialOfferOpensOnce()
    {
        this.setting.completecntbyMpFive = 1;
        Time.Advance(361f);
        // Past 360 seconds the special offer opens once and completecntbyMpFive goes from 1 to 2,
        // so the next scene shows none.
        GameEntry entry = new MapScene().entry;
        Assert.Equal("specialOffObject(Clone)", Child(entry.specialOffParent, 0).name);
        Assert.Equal(2, this.setting.completecntbyMpFive);
        Assert.Equal(0, new MapScene().entry.specialOffParent.childCount);
    }

    [Fact]
    public void ALevelHardOfferOpensAnUnpaidWeaponUnlessOwned()
    {
        PlayerPrefs.SetInt("offer_gift_package_pay_done_3", 1);
        PlayerPrefs.SetInt("offer_gift_package_pay_done_4", 1);
        GameEntry entry = new MapScene().entry;
        // Time moves on only after the scene is built and the call still succeeds, so the
        // 360-second check runs when the offer is asked for.
        Time.Advance(361f);
        Random.InitState(1);
        // With packages 3 and 4 paid and seed 1, the draw offers 20006.
        Assert.True(entry.OnLevelHardOfferWeapon());
        Assert.True(entry.commendweaponPanel.activeSelf);
        Assert.Equal(20006, CommendWeaponDialogCtrl.weaponId);

        entry = new MapScene().entry;
        this.progress.weapons.Add(new UserWeapon { id = "20006", owned = true });
        Random.InitState(1);
        // Once 20006 is owned, the same draw declines and leaves the panel hidden.
        Assert.False(entry.OnLevelHardOfferWeapon());
        Assert.False(entry.commendweaponPanel.activeSelf);
    }
}
