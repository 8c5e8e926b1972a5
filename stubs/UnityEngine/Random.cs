// Stand-in for the Unity engine's Random, not the engine: only the members that this project calls.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random random = new System.Random();

        /// <summary>
        /// The int overload: max is excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }
    }
}
