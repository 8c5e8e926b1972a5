// Stand-in for the Unity engine's Screen, not the engine: only the members that this project calls.
namespace UnityEngine
{
    public static class Screen
    {
        public static bool lockCursor;
    }
}
