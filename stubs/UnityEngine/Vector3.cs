// Stand-in for the Unity engine's Vector3, not the engine: only the members that this project calls.
namespace UnityEngine
{
    public struct Vector3
    {
        public static readonly Vector3 one = new Vector3(1f, 1f, 1f);

        public float x;

        public float y;

        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return "(" + this.x + ", " + this.y + ", " + this.z + ")";
        }
    }
}
