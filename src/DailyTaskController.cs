/// <summary>
/// The day's tasks, kept with the progress: which are done and which rewards are collected.
/// </summary>
public class DailyTaskController
{
    public bool[] done = new bool[3];

    public bool[] collected = new bool[3];

    public bool isAllCollect()
    {
        foreach (bool item in this.collected)
        {
            if (!item)
            {
                return false;
            }
        }
        return true;
    }

    public bool hasCompletedMissionButNotGetReward()
    {
        for (int i = 0; i < this.done.Length; i++)
        {
            if (this.done[i] && !this.collected[i])
            {
                return true;
            }
        }
        return false;
    }
}
