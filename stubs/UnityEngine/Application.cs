// Stand-in for the Unity engine's Application, not the engine. There are no scenes here: loading
// records the level and prints it. An asynchronous load stays under way until the next LoadLevel.
namespace UnityEngine
{
    public static class Application
    {
        public static bool isLoadingLevel { get; private set; }

        public static string loadedLevelName { get; private set; } = string.Empty;

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            isLoadingLevel = false;
            Debug.Log("Loading level " + name);
        }

        public static void LoadLevelAsync(string name)
        {
            LoadLevel(name);
            isLoadingLevel = true;
        }
    }
}
