using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The settings and the saved progress, one instance. The progress is kept in PlayerPrefs; the
/// missions are read from Resources/missions.txt, one "type scene" line a mission.
/// </summary>
public class GameZomSetting
{
    public enum BANK_SOURCE
    {
        BOTTOMPANEL,
        MAP
    }

    public static float firstLoadTime;

    private static GameZomSetting instance;

    private static readonly XmlSerializer serializer = new XmlSerializer(typeof(PlayerConfiguration));

    public PlayerConfiguration playerConfiguration;

    public StaticMissionContent staticMissionContent;

    // One default map position a mission button; GenerateStory shows at most five.
    public List<Vector2> list_missionPos = new List<Vector2>
    {
        new Vector2(-240f, 80f),
        new Vector2(-120f, -60f),
        new Vector2(40f, 100f),
        new Vector2(160f, -40f),
        new Vector2(260f, 60f)
    };

    public int completecntbyMpFive;

    public int failTimes;

    public string failOfferGift;

    // True until the map has been shown once in this session.
    public bool notShowAdThisSession = true;

    public bool needPopupSpecialOff;

    public BANK_SOURCE bankSource;

    public bool isTutorialsOver
    {
        get { return this.playerConfiguration.tutorialsState > 48; }
    }

    public DailyTaskController dailyTaskController
    {
        get { return this.playerConfiguration.dailyTaskController; }
    }

    public static GameZomSetting GetInstance()
    {
        if (instance == null)
        {
            instance = new GameZomSetting();
            firstLoadTime = Time.realtimeSinceStartup;
            instance.refreshGameSetting();
        }
        return instance;
    }

    public void refreshGameSetting()
    {
        string[] lines = (Resources.Load("missions") as TextAsset).text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        this.staticMissionContent = new StaticMissionContent();
        this.staticMissionContent.missions = new StaticMissionContent.Mission[lines.Length];
        for (int i = 0; i < lines.Length; i++)
        {
            string[] words = lines[i].Trim().Split(' ');
            this.staticMissionContent.missions[i] = new StaticMissionContent.Mission { type = words[0], scen = words[1] };
        }
        string xml = PlayerPrefs.GetString("playerConfiguration");
        this.playerConfiguration = xml == string.Empty ? new PlayerConfiguration() : (PlayerConfiguration)serializer.Deserialize(new StringReader(xml));
        // One flag a mission, however many the saved progress holds.
        Array.Resize(ref this.playerConfiguration.missionPrecess, lines.Length);
        this.completecntbyMpFive = PlayerPrefs.GetInt("completecntbyMpFive");
        this.failTimes = PlayerPrefs.GetInt("failTimes");
        this.failOfferGift = PlayerPrefs.GetString("fail_offer_gift_name");
    }

    public void save()
    {
        var text = new StringWriter();
        using (XmlWriter writer = XmlWriter.Create(text))
        {
            serializer.Serialize(writer, this.playerConfiguration);
        }
        PlayerPrefs.SetString("playerConfiguration", text.ToString());
        PlayerPrefs.SetInt("completecntbyMpFive", this.completecntbyMpFive);
        PlayerPrefs.SetInt("failTimes", this.failTimes);
        PlayerPrefs.Save();
    }

    public void reset()
    {
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// Starts a new day's tasks when the saved day is not today.
    /// </summary>
    public void checkTime()
    {
        string today = DateTime.Today.ToString("yyyy-MM-dd");
        if (this.playerConfiguration.dailyTaskDay != today)
        {
            this.playerConfiguration.dailyTaskDay = today;
            this.playerConfiguration.dailyTaskController = new DailyTaskController();
        }
    }

    /// <summary>
    /// The player's weapon with this id, or a new one that is not owned.
    /// </summary>
    public UserWeapon weaponWithId(string id)
    {
        foreach (UserWeapon weapon in this.playerConfiguration.weapons)
        {
            if (weapon.id == id)
            {
                return weapon;
            }
        }
        return new UserWeapon { id = id };
    }

    public bool hasNewWeapon()
    {
        foreach (UserWeapon weapon in this.playerConfiguration.weapons)
        {
            if (weapon.owned && weapon.isNew)
            {
                return true;
            }
        }
        return false;
    }

    public void purchaseSingleResource(Resource resource)
    {
        this.playerConfiguration.cash += resource.cash;
        this.playerConfiguration.gold += resource.gold;
        this.save();
    }

    /// <summary>
    /// Equips the item's weapon when nothing is equipped yet.
    /// </summary>
    public void tryEquipCharacter(WeaponConfiguration.ShopItem item)
    {
        if (string.IsNullOrEmpty(this.playerConfiguration.equippedWeapon))
        {
            this.playerConfiguration.equippedWeapon = item.id;
            this.save();
        }
    }
}
