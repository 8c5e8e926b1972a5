// Stand-in for the Unity engine's Input, not the engine: the host says which key is held, pressed or
// released this frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        private static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return up.Contains(key);
        }

        public static void Press(KeyCode key)
        {
            held.Add(key);
            down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            held.Remove(key);
            up.Add(key);
        }

        /// <summary>
        /// Called by the host after each frame: a press or release lasts one frame.
        /// </summary>
        public static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }
    }
}
