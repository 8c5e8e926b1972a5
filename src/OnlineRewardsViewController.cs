using UnityEngine;

public class OnlineRewardsViewController : MonoBehaviour
{
    public TopBarLogic topBarLogic;

    public GameEntry gameEntry;

    // The reward can be taken once the countdown has ended.
    public bool ready;

    public void updateData()
    {
        this.ready = CountdownTimer.IsEnd();
    }
}
