// Stand-in for Unity's UnityEngine.Resources: loads text, .asset JSON and .prefab JSON from the Resources folder beside the program.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly string[] s_Extensions = { ".prefab", ".asset", ".json", ".txt" };
        private static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        internal static void Clear()
        {
            s_Cache.Clear();
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        /// <summary>The asset at path (no extension) if it is of the type; a Sprite with no file comes back blank, named after the last path part.</summary>
        private static Object Load(string path, Type type)
        {
            Object asset = LoadFile(path);
            if (asset == null && type == typeof(Sprite))
            {
                return new Sprite { name = Path.GetFileName(path) };
            }
            return type.IsInstanceOfType(asset) ? asset : null;
        }

        private static Object LoadFile(string path)
        {
            if (s_Cache.TryGetValue(path, out Object cached))
            {
                return cached;
            }
            foreach (string ext in s_Extensions)
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                if (!File.Exists(file))
                {
                    continue;
                }
                string name = Path.GetFileName(path);
                Object asset;
                if (ext == ".prefab")
                {
                    asset = AssetFormat.LoadPrefab(name, File.ReadAllText(file));
                }
                else if (ext == ".asset")
                {
                    asset = AssetFormat.LoadAsset(name, File.ReadAllText(file));
                }
                else
                {
                    asset = new TextAsset(File.ReadAllBytes(file)) { name = name };
                }
                s_Cache[path] = asset;
                return asset;
            }
            return null;
        }
    }
}
