// Stand-in for the Unity engine's PlayerPrefs, not the engine: kept in PlayerPrefs.txt in the working
// directory, one key=value a line, read on first use and written by Save.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";

        private static Dictionary<string, string> values;

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FileName))
                    {
                        foreach (string line in File.ReadAllLines(FileName))
                        {
                            int index = line.IndexOf('=');
                            if (index > 0)
                            {
                                values[line.Substring(0, index)] = line.Substring(index + 1);
                            }
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key)
        {
            string text;
            int value;
            if (Values.TryGetValue(key, out text) && int.TryParse(text, out value))
            {
                return value;
            }
            return 0;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value.ToString();
        }

        public static string GetString(string key)
        {
            string text;
            return Values.TryGetValue(key, out text) ? text : string.Empty;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        /// <summary>
        /// Values reach the file only through this call, while Unity also writes PlayerPrefs when
        /// the application quits.
        /// </summary>
        public static void Save()
        {
            var lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in Values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(FileName, lines);
        }
    }
}
