// Stand-in for the Unity engine's MonoBehaviour, not the engine: the base of the game's scripts.
namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
    }
}
