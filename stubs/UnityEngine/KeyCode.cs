// Stand-in for the Unity engine's KeyCode, not the engine: the keys that this project reads.
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27
    }
}
