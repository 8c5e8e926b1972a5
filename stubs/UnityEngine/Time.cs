// Stand-in for the Unity engine's Time, not the engine: the host advances it each frame.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }

        public static float time { get; private set; }

        public static float realtimeSinceStartup { get; private set; }

        /// <summary>
        /// Called by the host once a frame, before Update.
        /// </summary>
        public static void Advance(float seconds)
        {
            deltaTime = seconds;
            time += seconds;
            realtimeSinceStartup += seconds;
        }
    }
}
