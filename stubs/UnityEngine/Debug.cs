// Stand-in for the Unity engine's Debug, not the engine: Log writes a line to the console.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
