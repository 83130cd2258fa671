using System;
using System.Collections.Generic;

namespace Ixberex
{
    /// <summary>
    /// Panel registry: the Resources path of each panel id. Ids are keyed on (enum type, value), so
    /// enums may reuse numbers.
    /// </summary>
    public static class UIDataTable
    {
        private static Dictionary<(Type, int), string> m_Paths = new Dictionary<(Type, int), string>();

        /// <summary>
        /// No asset bundles here: every panel loads from Resources.
        /// </summary>
        public static void SetABMode(bool abMode)
        {
        }

        public static void AddPanelData<T>(T uiID, object unused, string prefabPath, bool b, int n) where T : IConvertible
        {
            m_Paths[Key(uiID)] = prefabPath;
        }

        /// <summary>
        /// Null for an id never registered.
        /// </summary>
        public static string GetPrefabPath((Type, int) key)
        {
            string path;
            return m_Paths.TryGetValue(key, out path) ? path : null;
        }

        public static (Type, int) Key<T>(T uiID) where T : IConvertible
        {
            return (uiID.GetType(), uiID.ToInt32(null));
        }
    }
}
