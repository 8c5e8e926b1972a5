// Stand-in for the Unity engine's RenderTexture, not the engine: empty, there is no renderer here.
namespace UnityEngine
{
    public class RenderTexture : Object
    {
    }
}
