// Stand-in for the Unity engine's TextAsset, not the engine: the text of a .txt resource.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }
    }
}
