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
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(FindType((string)d["type"]), true);
            so.name = name;
            foreach (string key in d["fields"].Keys)
            {
                SetMember(so, key, d["fields"][key], null, null);
            }
            return so;
        }

        /// <summary>A prefab template (never awake) built from the node tree; the root is named after the file.</summary>
        internal static GameObject LoadPrefab(string name, string json)
        {
            EngineHost.s_LoadingAsset = true;
            try
            {
                List<KeyValuePair<GameObject, JsonData>> fields = new List<KeyValuePair<GameObject, JsonData>>();
                GameObject root = Build(name, JsonMapper.ToObject(json), null, fields);
                foreach (KeyValuePair<GameObject, JsonData> pair in fields)
                {
                    foreach (string key in pair.Value.Keys)
                    {
                        foreach (Component c in pair.Key.m_Components.ToArray())
                        {
                            SetMember(c, key, pair.Value[key], c, root);
                        }
                    }
                }
                return root;
            }
            finally
            {
                EngineHost.s_LoadingAsset = false;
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
                JsonData p = node["pos"];
                go.transform.localPosition = new Vector3((float)Num(p[0]), (float)Num(p[1]), (float)Num(p[2]));
            }
            if (node.ContainsKey("components"))
            {
                foreach (JsonData c in node["components"])
                {
                    go.AddComponent(FindType((string)c));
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

        /// <summary>Sets a field (not readonly or engine-internal) or property named key, whole class chain, if there is one.</summary>
        private static void SetMember(object target, string key, JsonData value, Component owner, GameObject root)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(key, Members | BindingFlags.DeclaredOnly);
                if (f != null && !f.IsInitOnly && !f.IsAssembly)
                {
                    f.SetValue(target, Convert(value, f.FieldType, key, owner, root));
                    return;
                }
                PropertyInfo p = t.GetProperty(key, Members | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite)
                {
                    p.SetValue(target, Convert(value, p.PropertyType, key, owner, root));
                    return;
                }
            }
        }

        private static object Convert(JsonData v, Type type, string field, Component owner, GameObject root)
        {
            if (v == null)
            {
                return null;
            }
            if (IsObjectType(type) && v.IsString)
            {
                GameObject go = root.transform.Find((string)v).gameObject;
                return type == typeof(GameObject) ? go : go.GetComponent(type) ?? go.AddComponent(type);
            }
            Type element = type.IsArray ? type.GetElementType() : type.IsGenericType && typeof(IList).IsAssignableFrom(type) ? type.GetGenericArguments()[0] : null;
            if (element != null)
            {
                List<object> items = new List<object>();
                int count = v.IsInt ? (int)v : v.Count;
                for (int i = 0; i < count; i++)
                {
                    items.Add(v.IsArray ? Convert(v[i], element, field, owner, root) : Placeholders.Blank(owner.gameObject, field + "_" + i, element, 0));
                }
                return Cloner.NewList(type, items);
            }
            if (type.IsEnum)
            {
                return v.IsString ? Enum.Parse(type, (string)v) : Enum.ToObject(type, (int)v);
            }
            if (v.IsString)
            {
                return (string)v;
            }
            if (v.IsBoolean)
            {
                return (bool)v;
            }
            return System.Convert.ChangeType(Num(v), type);
        }

        private static bool IsObjectType(Type t)
        {
            return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t);
        }

        private static double Num(JsonData v)
        {
            return v.IsInt ? (int)v : v.IsLong ? (long)v : (double)v;
        }

        /// <summary>A type by full name or simple name, in any loaded assembly.</summary>
        internal static Type FindType(string name)
        {
            if (s_Types.TryGetValue(name, out Type found))
            {
                return found;
            }
            Type[] all = AppDomain.CurrentDomain.GetAssemblies().SelectMany(Types).ToArray();
            found = all.FirstOrDefault(t => t.FullName == name) ?? all.FirstOrDefault(t => t.Name == name && typeof(Object).IsAssignableFrom(t));
            s_Types[name] = found;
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
