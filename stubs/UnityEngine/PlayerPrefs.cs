// Stand-in for the Unity engine: PlayerPrefs, kept in PlayerPrefs.txt under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> prefs;
        private static string loadedFrom;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        private static Dictionary<string, object> Prefs
        {
            get
            {
                // Values are read from PlayerPrefs.txt on first use and read again whenever
                // persistentDataPath changes; Unity keeps them in a platform store such as the
                // Windows registry or a plist file instead.
                if (prefs != null && loadedFrom == FilePath) return prefs;
                loadedFrom = FilePath;
                prefs = new Dictionary<string, object>();
                if (File.Exists(loadedFrom))
                    foreach (var line in File.ReadAllLines(loadedFrom))
                    {
                        var p = line.Split(' ');
                        if (p.Length != 3) continue;
                        prefs[Uri.UnescapeDataString(p[1])] = p[0] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)int.Parse(p[2], CultureInfo.InvariantCulture);
                    }
                return prefs;
            }
        }

        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Prefs.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
        public static int GetInt(string key, int defaultValue = 0) { return Prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
        public static void SetFloat(string key, float value) { Prefs[key] = value; }
        public static void SetInt(string key, int value) { Prefs[key] = value; }

        public static void Save()
        {
            File.WriteAllLines(FilePath, Prefs.Select(p =>
                (p.Value is float ? "f " : "i ") + Uri.EscapeDataString(p.Key) + " "
                + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }

        internal static void Clear() { prefs = null; loadedFrom = null; }
    }
}
