// Stand-in for Unity's UnityEngine.PlayerPrefs: key/value pairs kept in playerprefs.json in the save folder.
using System.Collections.Generic;
using System.IO;
using LitJson;

namespace UnityEngine
{
    /// <summary>
    /// Stores every value as a string in one JSON file and rewrites the file on each set. Unity
    /// instead keeps values in platform storage and writes them on Save or on quit.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> s_Values;
        private static string s_File;

        private static string file => Path.Combine(Application.persistentDataPath, "playerprefs.json");

        /// <summary>Read from the file on first use, and again when the save folder changed.</summary>
        private static Dictionary<string, string> values
        {
            get
            {
                if (s_Values == null || s_File != file)
                {
                    s_File = file;
                    s_Values = File.Exists(file) ? JsonMapper.ToObject<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
                }
                return s_Values;
            }
        }

        internal static void Clear()
        {
            s_Values = null;
        }

        private static void Set(string key, string value)
        {
            values[key] = value;
            Save();
        }

        private static string Get(string key)
        {
            return values.TryGetValue(key, out string v) ? v : null;
        }

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void SetInt(string key, int value) => Set(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0) => int.TryParse(Get(key), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Get(key) ?? defaultValue;

        public static void Save()
        {
            File.WriteAllText(file, JsonMapper.ToJson(values));
        }
    }
}
