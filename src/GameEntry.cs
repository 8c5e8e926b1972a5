/*
 * Drives the main map screen. Start builds the mission buttons for the player's tutorial stage,
 * shows one-time notices and decides which paid offer popup to open. The public On* handlers
 * either load other scenes or create popups under shared parents. Mission picks and their saved
 * map positions live in GameZomSetting's player configuration, and GenerateStory saves them back.
 * Offer history is kept in the PlayerPrefs keys "offer_gift_package_pay_done_N" and in the
 * failOfferGift string, which the offer helpers read and extend. A hold timer run by Update grants
 * a fixed resource bundle after four seconds.
 */
using System;
using UnityEngine;

public class GameEntry : MonoBehaviour
{
    /// <summary>
    /// Flipped by OnDebug, which shows or hides debugMissionGameObject to match.
    /// </summary>
    public bool debugMission;

    public GameObject mapButton;

    public Transform mapButtonPanel;

    public GameObject killAllMapButton;

    public GameObject protectMapButton;

    public GameObject bossMapButton;

    public GameObject timeLimitMapButton;

    public GameObject debugMissionGameObject;

    public Transform debugMapButtonPanel;

    public GameObject missionInfoObject;

    public Transform missionInfoParent;

    public TopBarLogic topBarLogic;

    public NewWeaponNotification newWeaponNotification;

    public GameObject spinnerBtn;

    public GameObject bankBtn;

    public GameObject tvBtn;

    public GameObject goldenBarBtn;

    public bool canGoBack;

    public GameObject clickMask;

    public GameObject fromFirstLoadObject;

    public GameObject vungleButton;

    public GameObject vungleGold;

    public GameObject vungleGoldFlyObject;

    public GameObject vungleGoldWord;

    public GameObject topBarGoldObject;

    public GameObject topBarCashObject;

    public GameObject spinnerNewSignObject;

    public GameObject ratePopupObject;

    public GameObject specialOffObject;

    public Transform specialOffParent;

    public GameObject specialOffBtn;

    public GameObject dailyTaskObject;

    public GameObject dailyTaskBtn;

    public GameObject onlineRewardObject;

    public GameObject onlineRewardBtn;

    public GameObject failRecommendObject;

    public GameObject luckOfMoneyGameObject;

    public GameObject endlessSniperMissionGameObject;

    public GameObject profilePanel;

    public GameObject onemaoGiftPanel;

    public GameObject bigGiftPanel;

    public GameObject commendweaponPanel;

    public GameObject btnonemao;

    public GameObject btnBigGift;

    public GameObject btnSpecialOff;

    public GameObject panelHint;

    /// <summary>
    /// Seconds the button must be held, counted in Update, before OpenGiftDialog runs.
    /// </summary>
    private const float OpenTrigger = 4f;

    /// <summary>
    /// Seconds held so far; OnPressRateBtn and OnReleaseRateBtn set it back to 0.
    /// </summary>
    private float giftOpenTimer;

    private bool isOpenSuccess;

    /// <summary>
    /// Set while the button is held; Update only advances giftOpenTimer while this is true.
    /// </summary>
    private bool startOpenTimer;

    private const int MAX_DIS = 100;

    private static bool isShowAd = true;

    /// <summary>
    /// Appends a saved position for a mission index to missionInfoList. It copies the array into a
    /// list, adds one entry and stores a new array. No check is made for an existing entry with
    /// that index, and GetMissionPosition returns the first match. The array must be non-null,
    /// which RefreshMissionPosition ensures, because the List constructor throws on null.
    /// </summary>
    private void AddMissionPosition(int index, Vector2 position)
    {
        Debug.Log("AddMissionPosition :" + index);

        var list = new System.Collections.Generic.List<PlayerConfiguration.MissionInfo>(GameZomSetting.GetInstance().playerConfiguration.missionInfoList);
        var item = new PlayerConfiguration.MissionInfo
        {
            index = index,
            x = position.x,
            y = position.y
        };
        list.Add(item);
        GameZomSetting.GetInstance().playerConfiguration.missionInfoList = list.ToArray();
    }

    /// <summary>
    /// Shows the special-off popup once. When completecntbyMpFive is exactly 1 it is moved to 2
    /// before the popup opens, so later calls fall through. Nothing happens within 360 seconds of
    /// GameZomSetting.firstLoadTime.
    /// </summary>
    public void checkOfferGift()
    {
        if (Time.realtimeSinceStartup - GameZomSetting.firstLoadTime < 360f)
        {
            return;
        }
        if (GameZomSetting.GetInstance().completecntbyMpFive == 1)
        {
            GameZomSetting.GetInstance().completecntbyMpFive = 2;
            this.OnSpecialOff();
        }
    }

    /// <summary>
    /// Gives a 31-in-100 chance of a weapon offer: Range(0, 100) yields 0..99 and only 0..30 pass
    /// the check below. The offer also needs 360 seconds since firstLoadTime and an unpaid billing
    /// id from 3 to 5. It then defers to OnOfferWeapon and returns its result.
    /// </summary>
    public bool OnLevelHardOfferWeapon()
    {
        int chance = UnityEngine.Random.Range(0, 100);
        if (Time.realtimeSinceStartup - GameZomSetting.firstLoadTime < 360f)
        {
            return false;
        }
        if (chance > 30)
        {
            return false;
        }
        int billingId = this.CheckLevelHardWeaponGiftId();
        if (billingId == -1)
        {
            return false;
        }
        return this.OnOfferWeapon(billingId);
    }

    /// <summary>
    /// Collects billing ids 3, 4 and 5 whose pay-done key reads 0, which PlayerPrefs.GetInt also
    /// returns for a missing key. It returns one of them at random, or -1 when all three are paid.
    /// </summary>
    private int CheckLevelHardWeaponGiftId()
    {
        var list = new System.Collections.Generic.List<int>();
        for (int index = 3; index <= 5; index++)
        {
            string key = "offer_gift_package_pay_done_" + index;
            if (PlayerPrefs.GetInt(key) == 0)
            {
                list.Add(index);
            }
        }
        if (list.Count == 0)
        {
            return -1;
        }
        return list[UnityEngine.Random.Range(0, list.Count)];
    }

    /// <summary>
    /// Works like CheckLevelHardWeaponGiftId over ids 2 to 5, but id 6 is added with no pay check,
    /// so the list is never empty and -1 is never returned. Example: with 2 and 4 paid, the pick is
    /// uniform over 3, 5 and 6.
    /// </summary>
    private int CheckFailWeaponGiftId()
    {
        var list = new System.Collections.Generic.List<int>();
        for (int index = 2; index <= 6; index++)
        {
            string key = "offer_gift_package_pay_done_" + index;
            if (index == 6)
            {
                list.Add(index);
            }
            else if (PlayerPrefs.GetInt(key) == 0)
            {
                list.Add(index);
            }
        }
        return list[UnityEngine.Random.Range(0, list.Count)];
    }

    /// <summary>
    /// Maps billing ids 2 to 5 onto weapon ids; any other id, including 6, gives -1.
    /// </summary>
    private int GetWeaponIdByBillingId(int _billing_id)
    {
        int result = -1;
        if (_billing_id == 3)
        {
            result = 20012;
        }
        else if (_billing_id == 2)
        {
            result = 20016;
        }
        else if (_billing_id == 4)
        {
            result = 20014;
        }
        else if (_billing_id == 5)
        {
            result = 20006;
        }
        return result;
    }

    /// <summary>
    /// Appends the name token for the billing id to failOfferGift and writes the whole string to
    /// PlayerPrefs under "fail_offer_gift_name". From then on GetOfferGiftBillingId skips that id.
    /// An id outside 2..6 appends nothing but still rewrites the key.
    /// </summary>
    private void SaveOfferWeaponId(int _bill_id)
    {
        if (_bill_id == 2)
        {
            GameZomSetting.GetInstance().failOfferGift += "P90";
        }
        else if (_bill_id == 3)
        {
            GameZomSetting.GetInstance().failOfferGift += "M4";
        }
        else if (_bill_id == 4)
        {
            GameZomSetting.GetInstance().failOfferGift += "M249";
        }
        else if (_bill_id == 5)
        {
            GameZomSetting.GetInstance().failOfferGift += "yangdao";
        }
        else if (_bill_id == 6)
        {
            GameZomSetting.GetInstance().failOfferGift += "BigGift";
        }
        PlayerPrefs.SetString("fail_offer_gift_name", GameZomSetting.GetInstance().failOfferGift);
    }

    /// <summary>
    /// Walks the fixed order 2, 3, 4, 5, 6 and returns the first id whose token is not yet in
    /// failOfferGift, using a substring test. Example: with "P90M4" stored it returns 4; once all
    /// five tokens are present it returns -1.
    /// </summary>
    private int GetOfferGiftBillingId()
    {
        string failOfferGift = GameZomSetting.GetInstance().failOfferGift;
        if (!failOfferGift.Contains("P90"))
        {
            return 2;
        }
        if (!failOfferGift.Contains("M4"))
        {
            return 3;
        }
        if (!failOfferGift.Contains("M249"))
        {
            return 4;
        }
        if (!failOfferGift.Contains("yangdao"))
        {
            return 5;
        }
        if (!failOfferGift.Contains("BigGift"))
        {
            return 6;
        }
        return -1;
    }

    /// <summary>
    /// Id 6 opens the big gift panel and any other id goes through OnOfferWeapon. Either way
    /// failTimes is reset to 0, so the next recommendation needs a new failure. An id of -1 does
    /// nothing.
    /// </summary>
    private void processFailRecommend(int _offer_id)
    {
        if (_offer_id != -1)
        {
            if (_offer_id == 6)
            {
                this.OnGiftBig();
                GameZomSetting.GetInstance().failTimes = 0;
            }
            else
            {
                this.OnOfferWeapon(_offer_id);
                GameZomSetting.GetInstance().failTimes = 0;
            }
        }
    }

    /// <summary>
    /// Acts only once tutorials are over, 360 seconds have passed since firstLoadTime and the
    /// player has failed at least once. For the first five qualifying calls it shows the next
    /// unseen offer in fixed order and records it. After that each call has a 30-in-100 chance of a
    /// random offer from CheckFailWeaponGiftId, which is not recorded. A true result makes Start
    /// skip checkOfferGift.
    /// </summary>
    public bool checkFailRecommend()
    {
        if (!GameZomSetting.GetInstance().isTutorialsOver)
        {
            return false;
        }
        if (Time.realtimeSinceStartup - GameZomSetting.firstLoadTime < 360f)
        {
            return false;
        }
        if (GameZomSetting.GetInstance().failTimes >= 1)
        {
            int offerGiftBillingId = this.GetOfferGiftBillingId();
            if (offerGiftBillingId != -1)
            {
                this.processFailRecommend(offerGiftBillingId);
                this.SaveOfferWeaponId(offerGiftBillingId);
                return true;
            }
            int chance = UnityEngine.Random.Range(0, 100);
            if (chance < 30)
            {
                int billingId = this.CheckFailWeaponGiftId();
                if (billingId != -1)
                {
                    this.processFailRecommend(billingId);
                    return true;
                }
            }
        }
        return false;
    }

    private void ClickMore()
    {
    }

    private void ClickPlay()
    {
        // The analytics event is only sent while no level is loading.
        if (!Application.isLoadingLevel)
        {
            ThirdPartUtil.GoogleAnalyticsEvent("UI", "Click UI", "Play", 0L);
        }
    }

    private void ClickRate()
    {
        if (!this.isOpenSuccess)
        {
        }
    }

    /// <summary>
    /// Debug layout with one button per mission in two columns. (i % 2 * 2 - 1) gives -1 or 1, so x
    /// is -100 or 100. y is -(i / 2 - 3) * 30 with integer division, so i 0 and 1 sit at y 90, i 2
    /// and 3 at y 60, and so on downward.
    /// </summary>
    public void generateDebugStory()
    {
        StaticMissionContent.Mission[] missions = GameZomSetting.GetInstance().staticMissionContent.missions;
        for (int i = 0; i < missions.Length; i++)
        {
            var position = new Vector3((i % 2 * 2 - 1) * 100, -(float)(i / 2 - 3) * 30f, -1f);
            var obj = UnityEngine.Object.Instantiate(this.mapButton) as GameObject;
            obj.GetComponent<DebugMapButton>().missionIndex = i;
            obj.transform.parent = this.debugMapButtonPanel;
            obj.transform.localPosition = position;
            obj.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    /// <summary>
    /// Chooses which missions get map buttons and places them. Slots are filled first with
    /// unfinished missions from index 2 upward, then with saved entries, then with random indices
    /// 100 to 144. Each button reuses its saved position or takes the default position for its
    /// slot.
    /// </summary>
    public void GenerateStory()
    {
        this.RefreshMissionPosition();
        bool[] missionPrecess = GameZomSetting.GetInstance().playerConfiguration.missionPrecess;

        int doneCount = 0;
        // Indices 0 and 1 are skipped; Start uses them for the two tutorial buttons.
        for (int j = 2; j < missionPrecess.Length; j++)
        {
            if (missionPrecess[j])
            {
                doneCount++;
            }
        }
        // The button count is 2 plus a quarter share of progress. With 40 missions and 10 done,
        // 10/40*4 = 1, giving 3 buttons. doneCount is at most Length-2, so the share stays below 4
        // and the count is at most 5.
        int buttonCount = 2 + (int)((float)doneCount / missionPrecess.Length * 4f);
        // With nothing done, only one button is shown.
        if (doneCount == 0)
        {
            buttonCount = 1;
        }
        // Raises small counts: 40 missions with 4 done gives 2 + (int)0.4 = 2, lifted to 3.
        if (doneCount >= 4 && buttonCount <= 3)
        {
            buttonCount = 3;
        }
        Debug.Log("num:" + buttonCount);
        // -1 marks a slot still waiting for a mission.
        var missionIndex = new int[buttonCount];
        for (int k = 0; k < buttonCount; k++)
        {
            missionIndex[k] = -1;
        }
        int filled = 0;
        for (int l = 2; l < missionPrecess.Length; l++)
        {
            // Unfinished missions take the slots in index order until all slots are full.
            if (!missionPrecess[l])
            {
                missionIndex[filled++] = l;

                if (filled >= buttonCount)
                {
                    break;
                }
            }
        }
        for (int m = 0; m < buttonCount; m++)
        {
            // A slot still at -1 means there were fewer unfinished missions than buttons.
            if (missionIndex[m] < 0)
            {
                bool foundSaved = false;
                // Each saved entry whose index no slot holds overwrites this slot in turn, so the
                // last such entry in missionInfoList is kept. Because of the > 0 test, a saved
                // index of 0 never counts as already placed.
                foreach (PlayerConfiguration.MissionInfo missionInfo in GameZomSetting.GetInstance().playerConfiguration.missionInfoList)
                {
                    bool notPlaced = true;
                    for (int i = 0; i < buttonCount; i++)
                    {
                        if (missionIndex[i] == missionInfo.index && missionIndex[i] > 0)
                        {
                            notPlaced = false;
                        }
                    }
                    if (notPlaced)
                    {
                        missionIndex[m] = missionInfo.index;
                        foundSaved = true;
                    }
                }
                // A random index is drawn only when no saved entry fits.
                if (!foundSaved)
                {
                    bool repeated;
                    do
                    {
                        // The int overload excludes the upper bound, so this picks 100..144. Those
                        // indices must exist in staticMissionContent.missions. A draw that another
                        // slot already holds is drawn again.
                        missionIndex[m] = UnityEngine.Random.Range(100, 145);
                        repeated = false;
                        for (int n = 0; n < buttonCount; n++)
                        {
                            if (n != m && missionIndex[n] == missionIndex[m])
                            {
                                repeated = true;
                            }
                        }
                    }
                    while (repeated);
                }
            }
        }
        for (int i = 0; i < buttonCount; i++)
        {
            // GetMissionPosition returns zero for an unsaved index. An x of 0 is taken to mean no
            // saved position, so a saved x of exactly 0 is replaced too.
            Vector2 missionPosition = this.GetMissionPosition(missionIndex[i]);
            if (missionPosition.x == 0f)
            {
                // The default comes from list_missionPos by slot number and is recorded, so the
                // mission keeps it on later visits.
                missionPosition = GameZomSetting.GetInstance().list_missionPos[i];
                this.AddMissionPosition(missionIndex[i], missionPosition);
            }
            Debug.Log("missionIndex[i]:" + missionIndex[i]);
            StaticMissionContent.Mission mission = GameZomSetting.GetInstance().staticMissionContent.missions[missionIndex[i]];

            GameObject gameObject = null;
            // The button prefab is chosen by the mission's type string, and four types are
            // handled.
            if (mission.type == "boss")
            {
                gameObject = (UnityEngine.Object.Instantiate(this.bossMapButton) as GameObject);
            }
            if (mission.type == "killAll")
            {
                gameObject = (UnityEngine.Object.Instantiate(this.killAllMapButton) as GameObject);
            }
            if (mission.type == "protect")
            {
                gameObject = (UnityEngine.Object.Instantiate(this.protectMapButton) as GameObject);
            }
            if (mission.type == "timeLimit")
            {
                gameObject = (UnityEngine.Object.Instantiate(this.timeLimitMapButton) as GameObject);
            }
            gameObject.transform.parent = this.mapButtonPanel;
            gameObject.transform.localScale = Vector3.one;
            gameObject.transform.localRotation = Quaternion.identity;
            gameObject.transform.localPosition = new Vector3(missionPosition.x, missionPosition.y, -1f);
            gameObject.GetComponent<MapButton>().missionIndex = missionIndex[i];
            gameObject.SetActive(true);
        }
        this.spinnerBtn.SetActive(true);
        // Persists missionInfoList with the default slots given above, so each mission keeps its position.
        GameZomSetting.GetInstance().save();
    }

    /// <summary>
    /// Returns the first saved position matching the index, or Vector2.zero when none exists. A
    /// null list is replaced with an empty array first.
    /// </summary>
    private Vector2 GetMissionPosition(int index)
    {
        if (GameZomSetting.GetInstance().playerConfiguration.missionInfoList == null)
        {
            GameZomSetting.GetInstance().playerConfiguration.missionInfoList = new PlayerConfiguration.MissionInfo[0];
        }
        PlayerConfiguration.MissionInfo[] missionInfoList = GameZomSetting.GetInstance().playerConfiguration.missionInfoList;

        foreach (var missionInfo in missionInfoList)
        {
            if (missionInfo.index == index)
            {
                return new Vector2(missionInfo.x, missionInfo.y);
            }
        }
        return Vector2.zero;
    }

    /// <summary>
    /// Type 5 selects the big gift panel; 0 and any other type select the onemao gift panel.
    /// </summary>
    private GameObject GetGiftObject(int _type)
    {
        if (_type == 0)
        {
            return this.onemaoGiftPanel;
        }
        if (_type == 5)
        {
            return this.bigGiftPanel;
        }
        return this.onemaoGiftPanel;
    }

    /// <summary>
    /// Sets the dialog type on GiftDialogController, then activates the panel chosen by
    /// GetGiftObject. If that panel has a controller, it is given this entry.
    /// </summary>
    private void InitGiftPackage(int _type)
    {
        GiftDialogController.SetDialogType(_type);
        GameObject giftObject = this.GetGiftObject(_type);
        giftObject.SetActive(true);
        GiftDialogController component = giftObject.GetComponent<GiftDialogController>();
        if (component != null)
        {
            component.curGameEntry = this;
        }
    }

    /// <summary>
    /// Does nothing once "offer_gift_package_pay_done_1" reads 1; otherwise opens gift type 0.
    /// </summary>
    public void OnGiftOneMao()
    {
        int payDone = PlayerPrefs.GetInt("offer_gift_package_pay_done_" + 1);
        if (payDone == 1)
        {
            return;
        }
        this.InitGiftPackage(0);
    }

    public void OnGiftBig()
    {
        this.InitGiftPackage(5);
    }

    /// <summary>
    /// Opens the special-off popup only once completecntbyMpFive reaches 1, the same threshold
    /// CheckGiftBtnShow uses for its button.
    /// </summary>
    public void OnGiftSpecialOff()
    {
        if (GameZomSetting.GetInstance().completecntbyMpFive >= 1)
        {
            this.OnSpecialOff();
        }
    }

    public void OnAnnouncement()
    {
        // Loads the announcement prefab from Resources and places it under specialOffParent at z
        // -140, like the other popups.
        var original = Resources.Load("Gift/Announcement") as GameObject;
        var obj = UnityEngine.Object.Instantiate(original) as GameObject;
        obj.transform.parent = this.specialOffParent;
        obj.transform.localPosition = new Vector3(0f, 0f, -140f);
        obj.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    public void OnMoreGame()
    {
    }

    public void OnSalesOffPayment()
    {
        this.ShowPanelHint();
    }

    private void onIvySalesPaymentSuccess(int billingId)
    {
    }

    public void OnLoginThreeSixZero()
    {
    }

    private bool IsWeaponOfferDone(int _bill_id)
    {
        // Any non-zero value counts as paid, and a missing key reads as 0.
        int payDone = PlayerPrefs.GetInt("offer_gift_package_pay_done_" + _bill_id);
        if (payDone == 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Shows the weapon recommendation panel unless the billing id is already paid or the matching
    /// weapon is already owned. The weapon id is stored on CommendWeaponDialogCtrl before the panel
    /// is activated. Returns true only when the panel is shown.
    /// </summary>
    private bool OnOfferWeapon(int _bill_id)
    {
        if (this.IsWeaponOfferDone(_bill_id))
        {
            return false;
        }
        int weaponIdByBillingId = this.GetWeaponIdByBillingId(_bill_id);
        UserWeapon userWeapon = GameZomSetting.GetInstance().weaponWithId(string.Empty + weaponIdByBillingId);
        if (userWeapon.hasWeapon())
        {
            return false;
        }
        if (weaponIdByBillingId != -1)
        {
            CommendWeaponDialogCtrl.SetWeaponId(weaponIdByBillingId);
            this.commendweaponPanel.SetActive(true);
            return true;
        }
        return false;
    }

    public void OnCasinoTable()
    {
        LevelController.GetInstance().loadLevel("CasinoTable");
    }

    /// <summary>
    /// Each call creates a new daily task popup under specialOffParent, gives it this entry, fills
    /// it with updateData and then activates it.
    /// </summary>
    public void OnDailyTasks()
    {
        var obj = UnityEngine.Object.Instantiate(this.dailyTaskObject) as GameObject;
        obj.transform.parent = this.specialOffParent;
        obj.transform.localPosition = new Vector3(0f, 0f, -140f);
        obj.transform.localScale = new Vector3(1f, 1f, 1f);
        DailyTaskViewController component = obj.GetComponent<DailyTaskViewController>();
        component.gameEntry = this;
        component.updateData();
        obj.SetActive(true);
    }

    /// <summary>
    /// Adds a hint popup at z -160, a different depth from the -140 used by the other popups.
    /// </summary>
    public void ShowPanelHint()
    {
        var goHint = UnityEngine.Object.Instantiate(panelHint) as GameObject;
        goHint.transform.parent = specialOffParent;
        goHint.transform.localScale = new Vector3(1f, 1f, 1f);
        goHint.transform.localPosition = new Vector3(0f, 0f, -160f);
    }

    public void OnDebug()
    {
        this.debugMission = !this.debugMission;
        if (this.debugMission)
        {
            this.debugMissionGameObject.SetActive(true);
        }
        else
        {
            this.debugMissionGameObject.SetActive(false);
        }
    }

    public void OnDebugReset()
    {
        // The order matters: settings are reset, then refreshed, then the previous level is
        // loaded.
        GameZomSetting.GetInstance().reset();
        GameZomSetting.GetInstance().refreshGameSetting();
        LevelController.GetInstance().backLastLevel();
    }

    /// <summary>
    /// Opens the endless sniper popup under missionInfoParent rather than specialOffParent.
    /// </summary>
    public void OnEndlessSniper()
    {
        Debug.Log("OnEndlessSniper");
        var obj = UnityEngine.Object.Instantiate(this.endlessSniperMissionGameObject) as GameObject;
        obj.transform.parent = this.missionInfoParent;
        obj.transform.localPosition = new Vector3(0f, 0f, -140f);
        obj.transform.localScale = new Vector3(1f, 1f, 1f);
        EndlessSniperMissionViewController component = obj.GetComponent<EndlessSniperMissionViewController>();
        component.gameEntry = this;
        component.updateData();
    }

    public void OnEquipManager()
    {
        LevelController.GetInstance().loadLevelAsync("Equip");
        this.topBarLogic.showLoading();
    }

    /// <summary>
    /// Works like OnDailyTasks, but this popup also gets topBarLogic.
    /// </summary>
    public void OnOnlineRewards()
    {
        var obj = UnityEngine.Object.Instantiate(this.onlineRewardObject) as GameObject;
        obj.transform.parent = this.specialOffParent;
        obj.transform.localPosition = new Vector3(0f, 0f, -140f);
        obj.transform.localScale = new Vector3(1f, 1f, 1f);
        OnlineRewardsViewController component = obj.GetComponent<OnlineRewardsViewController>();
        component.topBarLogic = this.topBarLogic;
        component.gameEntry = this;
        component.updateData();
        obj.SetActive(true);
    }

    /// <summary>
    /// Called after a purchase: refreshes the buttons, then the top bar. After tutorials,
    /// updateData already refreshes the top bar, so it then runs twice.
    /// </summary>
    public void OnPaySuccess()
    {
        this.updateData();
        this.topBarLogic.updateUserInfo();
    }

    /// <summary>
    /// Starts the hold timer from zero. Update opens the gift dialog after OpenTrigger seconds
    /// unless OnReleaseRateBtn stops it first.
    /// </summary>
    private void OnPressRateBtn()
    {
        this.startOpenTimer = true;
        this.giftOpenTimer = 0f;
        this.isOpenSuccess = false;
    }

    public void OnProfile()
    {
        this.profilePanel.SetActive(true);
    }

    /// <summary>
    /// Each bank handler passes a string to the shop scene through transmitObject. This one and
    /// OnPushToBankMap also set bankSource, while the luck-of-money variants leave the previous
    /// bankSource in place.
    /// </summary>
    public void OnPushToBank()
    {
        GameZomSetting.GetInstance().bankSource = GameZomSetting.BANK_SOURCE.BOTTOMPANEL;
        LevelController.GetInstance().transmitObject = "bank";
        LevelController.GetInstance().loadLevel("shop");
        this.topBarLogic.showLoading();
    }

    public void OnPushToBankLuckOfMoney()
    {
        LevelController.GetInstance().transmitObject = "bank";
        LevelController.GetInstance().loadLevel("shop");
        this.topBarLogic.showLoading();
    }

    public void OnPushToBankLuckOfMoneyCash()
    {
        // Passes "bank_cash" instead of "bank".
        LevelController.GetInstance().transmitObject = "bank_cash";
        LevelController.GetInstance().loadLevel("shop");
        this.topBarLogic.showLoading();
    }

    public void OnPushToBankMap()
    {
        GameZomSetting.GetInstance().bankSource = GameZomSetting.BANK_SOURCE.MAP;
        LevelController.GetInstance().transmitObject = "bank";
        LevelController.GetInstance().loadLevel("shop");
        this.topBarLogic.showLoading();
    }

    private void OnReleaseRateBtn()
    {
        this.startOpenTimer = false;
        this.giftOpenTimer = 0f;
    }

    public void OnShop()
    {
        LevelController.GetInstance().loadLevelAsync("shop");
        this.topBarLogic.showLoading();
    }

    /// <summary>
    /// Stores the mission as LevelController.nextMission, then shows a copy of the info popup named
    /// with a "_C" suffix under missionInfoParent. UpdateUI runs only after mission and
    /// curGameEntry are set.
    /// </summary>
    public void OnShowMissionInfo(int index)
    {
        StaticMissionContent.Mission mission = GameZomSetting.GetInstance().staticMissionContent.missions[index];
        LevelController.nextMission = mission;
        GameObject gameObject = UnityEngine.Object.Instantiate(this.missionInfoObject) as GameObject;
        gameObject.name = missionInfoObject.name + "_C";
        gameObject.transform.parent = this.missionInfoParent;
        gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
        gameObject.GetComponent<MissionInfoController>().mission = mission;
        gameObject.GetComponent<MissionInfoController>().curGameEntry = this;
        gameObject.GetComponent<MissionInfoController>().UpdateUI();
    }

    public void OnShowTutorials0MissionInfo()
    {
        this.OnShowMissionInfo(0);
    }

    public void OnShowTutorials1MissionInfo()
    {
        this.OnShowMissionInfo(1);
    }

    public void OnSlot()
    {
        LevelController.GetInstance().loadLevelAsync("slot");
        topBarLogic.showLoading();
    }

    public void OnSpecialOff()
    {
        GameZomSetting.GetInstance().needPopupSpecialOff = false;
        var obj = UnityEngine.Object.Instantiate(this.specialOffObject) as GameObject;
        obj.transform.parent = this.specialOffParent;
        obj.transform.localPosition = new Vector3(0f, 0f, -140f);
        obj.transform.localScale = new Vector3(1f, 1f, 1f);
        SpecialOffPopupController component = obj.GetComponent<SpecialOffPopupController>();
        component.gameEntry = this;
        component.updateData();
        obj.SetActive(true);
    }

    public void OnSpinner()
    {
        LevelController.GetInstance().loadLevelAsync("Spinner");
        this.topBarLogic.showLoading();
    }

    public void OnStartStory(int index)
    {
        StaticMissionContent.Mission mission = GameZomSetting.GetInstance().staticMissionContent.missions[index];
        // The mission is set as nextMission before its scene, mission.scen, is loaded behind a
        // loading screen.
        LevelController.nextMission = mission;
        Debug.Log("OnStartStory:" + index + " " + mission.scen);
        LevelController.GetInstance().loadLevelWithLoadingScen(mission.scen);
    }

    public void OnStartTutorials0Story()
    {
        OnStartStory(0);
    }

    public void OnStartTutorials1Story()
    {
        OnStartStory(1);
    }

    public void OnTest()
    {
        LevelController.GetInstance().loadLevelWithLoadingScen("street");
    }

    public void OnTools()
    {
        LevelController.GetInstance().loadLevelAsync("propsManager");
        this.topBarLogic.showLoading();
    }

    public void OnWeaponManager()
    {
        LevelController.GetInstance().loadLevelAsync("weapon");
        this.topBarLogic.showLoading();
    }

    public void OpenGiftDialog()
    {
        this.FreeGoldListener();
    }

    /// <summary>
    /// Grants 100 cash and 5 gold through purchaseSingleResource and refreshes the top bar. This
    /// runs each time the hold timer fires.
    /// </summary>
    private void FreeGoldListener()
    {
        Resource resource = new Resource();
        resource.cash = 100;
        resource.gold = 5;
        GameZomSetting.GetInstance().purchaseSingleResource(resource);
        this.topBarLogic.updateUserInfo();
    }

    /// <summary>
    /// Replaces a null missionInfoList with an empty array. GenerateStory calls it first, before
    /// AddMissionPosition copies the array into a List.
    /// </summary>
    private void RefreshMissionPosition()
    {
        if (GameZomSetting.GetInstance().playerConfiguration.missionInfoList == null)
        {
            GameZomSetting.GetInstance().playerConfiguration.missionInfoList = new PlayerConfiguration.MissionInfo[0];
        }
    }

    /// <summary>
    /// Shows the luck-of-money popup for the given resource and passes this GameObject as its
    /// pushNotificationObject.
    /// </summary>
    public void ShowLuckOfMoney(Resource r)
    {
        var obj = UnityEngine.Object.Instantiate(this.luckOfMoneyGameObject) as GameObject;
        obj.transform.parent = this.specialOffParent;
        obj.transform.localPosition = new Vector3(0f, 0f, -140f);
        obj.transform.localScale = new Vector3(1f, 1f, 1f);
        LuckOfMoneyController luckOfMoneyController = obj.GetComponent<LuckOfMoneyController>();
        luckOfMoneyController.pushNotificationObject = base.gameObject;
        luckOfMoneyController.resource = r;
        luckOfMoneyController.updateData();
    }

    /// <summary>
    /// Sets up the map when the scene starts. A tutorialsState above 48 builds the full map through
    /// GenerateStory. A state of 15 or less shows a single tutorial button for mission 0, and 16 to
    /// 48 shows one for mission 1.
    /// </summary>
    private void Start()
    {
        if (GameZomSetting.GetInstance().playerConfiguration.isSoundOn)
        {
        }
        GameZomSetting.GetInstance().checkTime();
        Screen.lockCursor = false;
        bool showAd = true;
        // fromFirstLoadObject appears only while notShowAdThisSession is set. The flag is cleared
        // right after, so later Starts skip it.
        if (GameZomSetting.GetInstance().notShowAdThisSession)
        {
            showAd = true;
            this.fromFirstLoadObject.SetActive(true);
        }
        else
        {
            showAd = false;
        }
        GameZomSetting.GetInstance().notShowAdThisSession = false;
        // These buttons start hidden, and the branches below turn some back on.
        this.vungleButton.SetActive(false);
        this.vungleGold.SetActive(false);
        this.specialOffBtn.SetActive(false);
        this.dailyTaskBtn.SetActive(false);
        this.onlineRewardBtn.SetActive(false);
        if (GameZomSetting.GetInstance().playerConfiguration.tutorialsState > 48)
        {
            this.GenerateStory();
            if (!GameZomSetting.GetInstance().dailyTaskController.isAllCollect())
            {
                this.dailyTaskBtn.SetActive(true);
            }
            this.onlineRewardBtn.SetActive(false);

            if (GameZomSetting.GetInstance().dailyTaskController.hasCompletedMissionButNotGetReward())
            {
            }

            if (!CountdownTimer.IsEnd())
            {
                this.onlineRewardBtn.transform.localRotation = Quaternion.identity;
            }
        }
        else if (GameZomSetting.GetInstance().playerConfiguration.tutorialsState <= 15)
        {
            showAd = false;
            GameObject gameObject = UnityEngine.Object.Instantiate(this.killAllMapButton) as GameObject;
            gameObject.name = "Tutorials_Story_0";
            gameObject.transform.parent = this.mapButtonPanel;
            gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            gameObject.transform.localRotation = Quaternion.identity;
            gameObject.transform.localPosition = new Vector3(0f, 0f, -1f);
            gameObject.GetComponent<MapButton>().missionIndex = 0;
        }
        else
        {
            showAd = false;
            GameObject gameObject = UnityEngine.Object.Instantiate(this.killAllMapButton) as GameObject;
            gameObject.name = "Tutorials_Story_1";
            gameObject.transform.parent = this.mapButtonPanel;
            gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            gameObject.transform.localRotation = Quaternion.identity;
            gameObject.transform.localPosition = new Vector3(0f, 0f, -1f);
            gameObject.GetComponent<MapButton>().missionIndex = 1;
        }
        // A UserWeapon passed in transmitObject is shown once in the new-weapon notification and
        // then cleared.
        if (LevelController.GetInstance().transmitObject != null && LevelController.GetInstance().transmitObject is UserWeapon)
        {
            this.newWeaponNotification.gameEntry = this;
            this.newWeaponNotification.setWeaponInfo((UserWeapon)LevelController.GetInstance().transmitObject);
            this.newWeaponNotification.gameObject.SetActive(true);
            LevelController.GetInstance().transmitObject = null;
            showAd = false;
        }
        else
        {
            if (!showAd)
            {
            }
            if (GameZomSetting.GetInstance().needPopupSpecialOff)
            {
            }
        }
        if (GameZomSetting.GetInstance().hasNewWeapon())
        {
        }
        // The spinner's new sign shows while free spins remain.
        if (GameZomSetting.GetInstance().playerConfiguration.freeSpinCount > 0)
        {
            this.spinnerNewSignObject.SetActive(true);
        }
        else
        {
            this.spinnerNewSignObject.SetActive(false);
        }
        // At most one offer popup opens per Start: the fail recommendation comes first, and
        // checkOfferGift runs only when it returns false.
        if (!this.checkFailRecommend())
        {
            this.checkOfferGift();
        }
        this.CheckGiftBtnShow();
    }

    private void OnDestroy()
    {
    }

    /// <summary>
    /// The big gift button is always shown; the special-off button only once completecntbyMpFive is
    /// at least 1.
    /// </summary>
    private void CheckGiftBtnShow()
    {
        btnBigGift.SetActive(true);
        if (GameZomSetting.GetInstance().completecntbyMpFive < 1)
        {
            btnSpecialOff.SetActive(false);
        }
        else
        {
            btnSpecialOff.SetActive(true);
        }
    }

    public void tryEquipAutomatic(WeaponConfiguration.ShopItem item)
    {
        GameZomSetting.GetInstance().tryEquipCharacter(item);
    }

    private void Update()
    {
        // On this screen, Escape only saves the settings.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            GameZomSetting.GetInstance().save();
        }
        if (this.startOpenTimer)
        {
            this.giftOpenTimer += Time.deltaTime;
            // The timer resets and stops, so the gift opens once per press.
            if (this.giftOpenTimer >= OpenTrigger)
            {
                this.giftOpenTimer = 0f;
                this.startOpenTimer = false;
                this.OpenGiftDialog();
            }
        }
        // Resets the online reward button's rotation every frame while the countdown is still
        // running.
        if (!CountdownTimer.IsEnd())
        {
            this.onlineRewardBtn.transform.localRotation = Quaternion.identity;
        }
    }

    /// <summary>
    /// Refreshes button state after a change. While tutorialsState is 48 or less it does nothing,
    /// including the top bar update.
    /// </summary>
    public void updateData()
    {
        if (GameZomSetting.GetInstance().playerConfiguration.tutorialsState > 48)
        {
            this.specialOffBtn.SetActive(false);
            if (!GameZomSetting.GetInstance().dailyTaskController.isAllCollect())
            {
                this.dailyTaskBtn.SetActive(true);
            }
            else
            {
                this.dailyTaskBtn.SetActive(false);
            }
            this.onlineRewardBtn.SetActive(false);
            if (GameZomSetting.GetInstance().dailyTaskController.hasCompletedMissionButNotGetReward())
            {
            }
            if (!CountdownTimer.IsEnd())
            {
            }
            this.topBarLogic.updateUserInfo();
        }
    }

    public void updateTopBar()
    {
        this.topBarLogic.updateUserInfo();
    }

    private void OnApplicationQuit()
    {
    }
}
