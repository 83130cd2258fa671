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
            return !f.IsStatic && (f.IsPublic || f.IsDefined(typeof(SerializeField), true));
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
                    bool fits = ft == typeof(GameObject) || (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract);
                    if (!fits || !IsSerialized(f) || f.IsInitOnly || !Object.IsNull(f.GetValue(c) as Object))
                    {
                        continue;
                    }
                    f.SetValue(c, Blank(owner, f.Name, ft, owner.m_PlaceholderDepth + 1));
                }
            }
        }

        /// <summary>A new child of owner: itself for GameObject, else its new component of the type.</summary>
        internal static object Blank(GameObject owner, string name, Type type, int depth)
        {
            GameObject child = new GameObject(name);
            child.m_PlaceholderDepth = depth;
            child.transform.SetParent(owner.transform, false);
            return type == typeof(GameObject) ? child : child.AddComponent(type);
        }
    }
}
