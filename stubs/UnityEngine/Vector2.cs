// Stand-in for the Unity engine's Vector2, not the engine: only the members that this project calls.
namespace UnityEngine
{
    public struct Vector2
    {
        public static readonly Vector2 zero = new Vector2(0f, 0f);

        public float x;

        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }
}
