/*
 * updateData counts the done and the collected daily tasks from the saved progress; both counts
 * are reset first, so repeated calls don't add up.
 */
using UnityEngine;

public class DailyTaskViewController : MonoBehaviour
{
    public GameEntry gameEntry;

    public int done;

    public int collected;

    public void updateData()
    {
        DailyTaskController tasks = GameZomSetting.GetInstance().dailyTaskController;
        this.done = 0;
        this.collected = 0;
        for (int i = 0; i < tasks.done.Length; i++)
        {
            this.done += tasks.done[i] ? 1 : 0;
            this.collected += tasks.collected[i] ? 1 : 0;
        }
    }
}
