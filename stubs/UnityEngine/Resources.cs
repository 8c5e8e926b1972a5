// Stand-in for the Unity engine's Resources, not the engine: loads from the folder Resources beside
// the program, a .txt file as a TextAsset, a .prefab file as a new empty GameObject.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (File.Exists(file + ".txt"))
            {
                return new TextAsset(File.ReadAllText(file + ".txt"));
            }
            if (File.Exists(file + ".prefab"))
            {
                return new GameObject(Path.GetFileName(path));
            }
            return null;
        }
    }
}
