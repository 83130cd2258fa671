// Stand-in for Unity's UnityEngine.Object: names, null-after-Destroy, Instantiate, Destroy and finding objects.
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private static int s_NextId;
        private string m_Name = "";
        private readonly int m_Id = ++s_NextId;
        internal bool m_Destroyed;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && IsNull(this);
        }

        public override int GetHashCode()
        {
            return m_Id;
        }

        internal static bool IsNull(Object o)
        {
            return (object)o == null || o.m_Destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        /// <summary>Destroys the object at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            EngineHost.QueueDestroy(obj);
        }

        /// <summary>Scenes are never unloaded here, so nothing needs keeping.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        /// <summary>Clones the object's whole hierarchy, references remapped into the clone.</summary>
        public static GameObject Instantiate(GameObject original)
        {
            return Cloner.Clone(original, null);
        }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            return Cloner.Clone(original, parent);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        /// <summary>Components of the type on active objects (never prefab templates).</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return EngineHost.AllGameObjects.Where(go => go.activeInHierarchy).SelectMany(go => go.m_Components).OfType<T>().ToArray();
        }
    }
}
