/*
 * Holds the progress that XmlSerializer writes and reads back, so only public fields round trip,
 * including those of MissionInfo and DailyTaskController.
 */
using System.Collections.Generic;

/// <summary>
/// The player's saved progress, written by GameZomSetting.save() as XML.
/// </summary>
public class PlayerConfiguration
{
    public class MissionInfo
    {
        public int index;

        public float x;

        public float y;
    }

    public MissionInfo[] missionInfoList;

    /// <summary>
    /// One flag per mission: on load, GameZomSetting resizes the array to the mission count.
    /// </summary>
    public bool[] missionPrecess;

    public bool isSoundOn;

    /// <summary>
    /// isTutorialsOver is true once this is above 48.
    /// </summary>
    public int tutorialsState;

    public int freeSpinCount;

    public int cash;

    public int gold;

    public List<UserWeapon> weapons = new List<UserWeapon>();

    public string equippedWeapon;

    public DailyTaskController dailyTaskController = new DailyTaskController();

    public string dailyTaskDay;
}
