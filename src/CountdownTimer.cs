using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The online-reward countdown. Its end time is saved in PlayerPrefs; none saved counts as ended.
/// </summary>
public class CountdownTimer
{
    public static bool IsEnd()
    {
        string end = PlayerPrefs.GetString("online_reward_end_time");
        return end == string.Empty || DateTime.Parse(end, CultureInfo.InvariantCulture) <= DateTime.Now;
    }
}
