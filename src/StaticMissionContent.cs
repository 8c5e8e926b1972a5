/// <summary>
/// The missions, read from Resources/missions.txt. 0 and 1 are the tutorials.
/// </summary>
public class StaticMissionContent
{
    public class Mission
    {
        public string type;

        public string scen;
    }

    public Mission[] missions;
}
