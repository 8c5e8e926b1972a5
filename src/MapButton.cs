/*
 * A click asks GameEntry to show the info of the mission at missionIndex.
 */
using UnityEngine;

public class MapButton : MonoBehaviour
{
    public int missionIndex;

    public GameEntry gameEntry;

    private void OnClick()
    {
        this.gameEntry.OnShowMissionInfo(this.missionIndex);
    }
}
