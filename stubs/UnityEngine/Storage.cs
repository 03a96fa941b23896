// Stand-in for Unity's Resources and PlayerPrefs (not Unity itself): resources are read from the
// Resources folder beside the program, and preferences are kept in memory and in a file there.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>A .png gives a blank Texture2D, a .prefab an empty GameObject outside the scene.</summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string name = Path.GetFileName(path);
            if (File.Exists(file + ".png")) return new Texture2D(1, 1) { name = name };
            if (!File.Exists(file + ".prefab")) return null;
            var prefab = new GameObject(name);
            GameObject.all.Remove(prefab);
            return prefab;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> d;
        static string file => Path.Combine(AppContext.BaseDirectory, "playerprefs.json");

        static Dictionary<string, string> prefs => d ??= File.Exists(file)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))
            : new Dictionary<string, string>();

        /// <summary>Forgets what is in memory, as a restart does; the next use reads the file.</summary>
        internal static void Reload() => d = null;

        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static int GetInt(string key) => int.TryParse(GetString(key), out int v) ? v : 0;
        public static void SetInt(string key, int value) => prefs[key] = value.ToString();
        public static string GetString(string key) => prefs.GetValueOrDefault(key, "");
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
        public static void Save() => File.WriteAllText(file, JsonSerializer.Serialize(prefs));
    }
}
