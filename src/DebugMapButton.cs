/*
 * A click starts the story mission at missionIndex through GameEntry.OnStartStory.
 */
using UnityEngine;

public class DebugMapButton : MonoBehaviour
{
    public int missionIndex;

    public GameEntry gameEntry;

    private void OnClick()
    {
        this.gameEntry.OnStartStory(this.missionIndex);
    }
}
