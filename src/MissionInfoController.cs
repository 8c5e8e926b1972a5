/*
 * UpdateUI copies type and scen from mission, which must be set before the call; Describe then
 * shows the copies.
 */
using UnityEngine;

public class MissionInfoController : MonoBehaviour
{
    public StaticMissionContent.Mission mission;

    public GameEntry curGameEntry;

    public string type;

    public string scen;

    public void UpdateUI()
    {
        this.type = this.mission.type;
        this.scen = this.mission.scen;
    }
}
