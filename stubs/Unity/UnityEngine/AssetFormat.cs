// Stand-in for Unity's serialized prefab/asset files (no Unity counterpart): reads the small .prefab and .asset JSON of src/Resources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LitJson;

namespace UnityEngine
{
    internal static class AssetFormat
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        /// <summary>{"type": "Full.Name", "fields": {...}} as a ScriptableObject.</summary>
        internal static Object LoadAsset(string name, string json)
        {
            JsonData d = JsonMapper.ToObject(json);
            Type type = FindType((string)d["type"]);
            if (type == null)
            {
                Debug.LogError("Unknown asset type " + (string)d["type"] + " in " + name);
                return null;
            }
            ScriptableObject so = ScriptableObject.CreateInstance(type);
            so.name = name;
            if (d.ContainsKey("fields"))
            {
                foreach (string key in d["fields"].Keys)
                {
                    SetMember(so, key, d["fields"][key], null, null);
                }
            }
            return so;
        }

        /// <summary>A prefab template (never awake) built from the node tree; the root is named after the file.</summary>
        internal static GameObject LoadPrefab(string name, string json)
        {
            bool loading = EngineHost.s_LoadingAsset;
            EngineHost.s_LoadingAsset = true;
            try
            {
                List<KeyValuePair<GameObject, JsonData>> fields = new List<KeyValuePair<GameObject, JsonData>>();
                GameObject root = Build(name, JsonMapper.ToObject(json), null, fields);
                foreach (KeyValuePair<GameObject, JsonData> pair in fields)
                {
                    foreach (string key in pair.Value.Keys)
                    {
                        bool used = false;
                        foreach (Component c in pair.Key.m_Components.ToArray())
                        {
                            used |= SetMember(c, key, pair.Value[key], c, root);
                        }
                        if (!used)
                        {
                            Debug.LogWarning("Prefab " + name + ": no component of " + pair.Key.name + " has " + key);
                        }
                    }
                }
                return root;
            }
            finally
            {
                EngineHost.s_LoadingAsset = loading;
            }
        }

        private static GameObject Build(string name, JsonData node, Transform parent, List<KeyValuePair<GameObject, JsonData>> fields)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent, false);
            if (node.ContainsKey("active"))
            {
                go.m_ActiveSelf = (bool)node["active"];
            }
            if (node.ContainsKey("pos"))
            {
                go.transform.localPosition = (Vector3)Convert(node["pos"], typeof(Vector3), null, null, null);
            }
            if (node.ContainsKey("components"))
            {
                foreach (JsonData c in node["components"])
                {
                    Type type = FindType((string)c);
                    if (type == null || !typeof(Component).IsAssignableFrom(type))
                    {
                        Debug.LogError("Prefab: unknown component " + (string)c);
                    }
                    else
                    {
                        go.AddComponent(type);
                    }
                }
            }
            if (node.ContainsKey("children"))
            {
                foreach (JsonData child in node["children"])
                {
                    Build((string)child["name"], child, go.transform, fields);
                }
            }
            if (node.ContainsKey("fields"))
            {
                fields.Add(new KeyValuePair<GameObject, JsonData>(go, node["fields"]));
            }
            return go;
        }

        /// <summary>Sets a field (not readonly or engine-internal) or property named key, whole class chain; false when there is none.</summary>
        internal static bool SetMember(object target, string key, JsonData value, Component owner, GameObject root)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(key, Members | BindingFlags.DeclaredOnly);
                if (f != null && !f.IsInitOnly && !f.IsAssembly)
                {
                    f.SetValue(target, Convert(value, f.FieldType, key, owner, root));
                    return true;
                }
                PropertyInfo p = t.GetProperty(key, Members | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite)
                {
                    p.SetValue(target, Convert(value, p.PropertyType, key, owner, root));
                    return true;
                }
            }
            return false;
        }

        private static object Convert(JsonData v, Type type, string field, Component owner, GameObject root)
        {
            if (v == null)
            {
                return null;
            }
            Type element = type.IsArray ? type.GetElementType() : type.IsGenericType && typeof(IList).IsAssignableFrom(type) ? type.GetGenericArguments()[0] : null;
            if (IsObjectType(type) && v.IsString)
            {
                return Child(root, (string)v, type);
            }
            if (element != null && (v.IsArray || (v.IsInt && IsObjectType(element))))
            {
                List<object> items = new List<object>();
                int count = v.IsInt ? (int)v : v.Count;
                for (int i = 0; i < count; i++)
                {
                    items.Add(v.IsArray ? Convert(v[i], element, field, owner, root) : Blank(owner, field + "_" + i, element));
                }
                IList list = type.IsArray ? Array.CreateInstance(element, count) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < count; i++)
                {
                    if (type.IsArray)
                    {
                        list[i] = items[i];
                    }
                    else
                    {
                        list.Add(items[i]);
                    }
                }
                return list;
            }
            if (type == typeof(Vector3) || type == typeof(Vector2) || type == typeof(Color))
            {
                float[] n = v.Cast<JsonData>().Select(x => (float)Num(x)).ToArray();
                float Get(int i, float d) => i < n.Length ? n[i] : d;
                if (type == typeof(Color))
                {
                    return new Color(Get(0, 0), Get(1, 0), Get(2, 0), Get(3, 1));
                }
                return type == typeof(Vector2) ? (object)new Vector2(Get(0, 0), Get(1, 0)) : new Vector3(Get(0, 0), Get(1, 0), Get(2, 0));
            }
            if (type.IsEnum)
            {
                return v.IsString ? Enum.Parse(type, (string)v) : Enum.ToObject(type, (int)Num(v));
            }
            if (type == typeof(string))
            {
                return v.IsString ? (string)v : v.ToJson();
            }
            if (v.IsBoolean)
            {
                return (bool)v;
            }
            if (v.IsInt || v.IsLong || v.IsDouble)
            {
                return System.Convert.ChangeType(Num(v), Nullable.GetUnderlyingType(type) ?? type);
            }
            return JsonMapper.ToObject(v.ToJson(), type);
        }

        private static bool IsObjectType(Type t)
        {
            return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t);
        }

        private static double Num(JsonData v)
        {
            return v.IsInt ? (int)v : v.IsLong ? (long)v : (double)v;
        }

        /// <summary>The child at path (from the prefab root): the object itself or its component of the type (added if missing).</summary>
        private static object Child(GameObject root, string path, Type type)
        {
            Transform t = root == null ? null : path == "" ? root.transform : root.transform.Find(path);
            if (t == null)
            {
                Debug.LogError("Prefab " + root?.name + ": no child " + path);
                return null;
            }
            if (type == typeof(GameObject))
            {
                return t.gameObject;
            }
            return t.gameObject.GetComponent(type) ?? t.gameObject.AddComponent(type);
        }

        private static object Blank(Component owner, string name, Type type)
        {
            if (owner == null || !IsObjectType(type))
            {
                return null;
            }
            GameObject go = new GameObject(name);
            go.transform.SetParent(owner.transform, false);
            return type == typeof(GameObject) ? go : type.IsAbstract ? null : (object)go.AddComponent(type);
        }

        /// <summary>A type by full name or simple name, in any loaded assembly.</summary>
        internal static Type FindType(string name)
        {
            if (s_Types.TryGetValue(name, out Type found))
            {
                return found;
            }
            Type[] all = AppDomain.CurrentDomain.GetAssemblies().SelectMany(Types).ToArray();
            found = all.FirstOrDefault(t => t.FullName == name) ?? all.FirstOrDefault(t => t.Name == name && typeof(Object).IsAssignableFrom(t)) ?? all.FirstOrDefault(t => t.Name == name);
            if (found != null)
            {
                s_Types[name] = found;
            }
            return found;
        }

        private static IEnumerable<Type> Types(Assembly a)
        {
            try
            {
                return a.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }
    }
}
