// Stand-in for the Unity engine: Resources (host-registered assets, text files under dataPath/Resources), TextAsset, Sprite.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static void Register(string path, Object asset) { assets[path] = asset; }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        /// <summary>
        /// Only host-registered objects and text files are found here: a path that was never
        /// registered is read from dataPath/Resources as a new TextAsset, and any requested type a
        /// TextAsset can't satisfy gives null, whereas Unity loads every asset kind from its built
        /// Resources folders.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (assets.TryGetValue(path, out var asset) && asset != null)
            {
                if (systemTypeInstance.IsInstanceOfType(asset)) return asset;
                if (asset is GameObject go && typeof(Component).IsAssignableFrom(systemTypeInstance)) return go.GetComponent(systemTypeInstance);
                return null;
            }
            if (!systemTypeInstance.IsAssignableFrom(typeof(TextAsset))) return null;
            var file = FindFile(Path.Combine(Application.dataPath, "Resources"), path.Split('/'));
            return file == null ? null : new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(file) };
        }

        // Case-insensitive like Unity's lookup; an exact-case match wins.
        private static string FindFile(string dir, string[] parts)
        {
            for (int i = 0; i < parts.Length - 1; i++)
            {
                if (!Directory.Exists(dir)) return null;
                var sub = Directory.GetDirectories(dir).Where(d => string.Equals(Path.GetFileName(d), parts[i], StringComparison.OrdinalIgnoreCase))
                    .OrderBy(d => Path.GetFileName(d) == parts[i] ? 0 : 1).FirstOrDefault();
                if (sub == null) return null;
                dir = sub;
            }
            if (!Directory.Exists(dir)) return null;
            var last = parts[parts.Length - 1];
            return Directory.GetFiles(dir).Where(f => !f.EndsWith(".meta") && string.Equals(Path.GetFileNameWithoutExtension(f), last, StringComparison.OrdinalIgnoreCase))
                .OrderBy(f => Path.GetFileNameWithoutExtension(f) == last ? 0 : 1).ThenBy(f => f, StringComparer.Ordinal).FirstOrDefault();
        }

        internal static void Clear() { assets.Clear(); }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }

        public string text { get; }

        public override string ToString() { return text; }
    }

    public sealed class Sprite : Object { }
}
