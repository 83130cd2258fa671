using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Loads Resources assets by base name, whatever subfolder they are in.
    /// </summary>
    public class ResLoader
    {
        private static Dictionary<string, string> m_Index;

        public static ResLoader Allocate(string ownerName)
        {
            return new ResLoader();
        }

        /// <summary>
        /// Null when no Resources file has that base name.
        /// </summary>
        public UnityEngine.Object LoadSync(string assetName)
        {
            string path;
            if (!Index().TryGetValue(assetName, out path))
            {
                return null;
            }
            return Resources.Load(path);
        }

        /// <summary>
        /// Nothing is queued: every asset loads when asked for.
        /// </summary>
        public void LoadSync()
        {
        }

        /// <summary>
        /// Base name to path relative to the Resources folder, without extension; built once.
        /// </summary>
        private static Dictionary<string, string> Index()
        {
            if (m_Index == null)
            {
                m_Index = new Dictionary<string, string>();
                string root = Path.Combine(AppContext.BaseDirectory, "Resources");
                foreach (string file in Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories))
                {
                    string rel = Path.GetRelativePath(root, file);
                    rel = Path.ChangeExtension(rel, null).Replace('\\', '/');
                    m_Index.TryAdd(Path.GetFileName(rel), rel);
                }
            }
            return m_Index;
        }
    }
}
