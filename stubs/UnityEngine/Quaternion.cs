// Stand-in for the Unity engine's Quaternion, not the engine: only the members that this project calls.
namespace UnityEngine
{
    public struct Quaternion
    {
        public static readonly Quaternion identity = new Quaternion { w = 1f };

        public float x;

        public float y;

        public float z;

        public float w;
    }
}
