// Stand-in for the Unity engine's Texture2D, not the engine: empty, there is no renderer here.
namespace UnityEngine
{
    public class Texture2D : Object
    {
    }
}
