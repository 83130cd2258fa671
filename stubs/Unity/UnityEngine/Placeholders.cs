// Stand-in for the scene/prefab wiring Unity's editor does (no Unity counterpart): blank children for null serialized references.
using System;
using System.Reflection;

namespace UnityEngine
{
    internal static class Placeholders
    {
        private const int MaxDepth = 3;

        internal static bool IsSerialized(FieldInfo f)
        {
            return !f.IsStatic && ((f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute))) || f.IsDefined(typeof(SerializeField), true));
        }

        /// <summary>Gives each null serialized GameObject/Component field of a game script a blank child named after the field.</summary>
        internal static void Fill(Component c)
        {
            GameObject owner = c.gameObject;
            if (owner.m_PlaceholderDepth >= MaxDepth)
            {
                return;
            }
            Assembly engine = typeof(Object).Assembly;
            for (Type t = c.GetType(); t != null && t.Assembly != engine; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    Type ft = f.FieldType;
                    bool fits = ft == typeof(GameObject) || (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract && !ft.ContainsGenericParameters);
                    if (!fits || !IsSerialized(f) || f.IsInitOnly || !Object.IsNull(f.GetValue(c) as Object))
                    {
                        continue;
                    }
                    GameObject child = new GameObject(f.Name);
                    child.m_PlaceholderDepth = owner.m_PlaceholderDepth + 1;
                    child.transform.SetParent(owner.transform, false);
                    f.SetValue(c, ft == typeof(GameObject) ? child : (object)child.AddComponent(ft));
                }
            }
        }
    }
}
