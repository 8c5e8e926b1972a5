// Stand-in for the analytics SDK behind ThirdPartUtil: it logs the event that it would send.
using UnityEngine;

public class ThirdPartUtil
{
    public static void GoogleAnalyticsEvent(string category, string action, string label, long value)
    {
        Debug.Log("Analytics event: " + category + ", " + action + ", " + label + ", " + value);
    }
}
