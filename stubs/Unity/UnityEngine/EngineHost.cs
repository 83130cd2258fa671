// Stand-in for Unity's player loop (no Unity counterpart): frames, messages, destroys and the main-thread queue.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static double s_Time;
        internal static bool s_LoadingAsset;
        private static readonly List<GameObject> s_Objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        private static readonly List<Object> s_DestroyQueue = new List<Object>();
        private static readonly ConcurrentQueue<Action> s_Posts = new ConcurrentQueue<Action>();
        private static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
        private static int s_Pending;

        /// <summary>Set by Application.Quit.</summary>
        public static bool quitRequested;

        /// <summary>Live (not destroyed, not asset) objects, in creation order.</summary>
        public static IEnumerable<GameObject> AllGameObjects => s_Objects.Where(g => !g.m_Destroyed).ToArray();

        /// <summary>Waits for pending requests, then destroys every object and clears the engine's statics for a fresh start.</summary>
        public static void Reset()
        {
            WaitRequests();
            for (int pass = 0; pass < 5 && s_Objects.Count > 0; pass++)
            {
                foreach (GameObject go in s_Objects.ToArray())
                {
                    if (go.transform.parent == null)
                    {
                        DestroyNow(go);
                    }
                }
            }
            foreach (GameObject go in s_Objects)
            {
                go.m_Destroyed = true;
            }
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_DestroyQueue.Clear();
            s_Posts.Clear();
            s_Time = 0;
            Time.deltaTime = 0;
            Time.frameCount = 0;
            quitRequested = false;
            Resources.Clear();
            PlayerPrefs.Clear();
            Camera.s_Main = null;
        }

        /// <summary>Queues an action for the main thread; it runs at the start of the next frame.</summary>
        public static void Post(Action a)
        {
            s_Posts.Enqueue(a);
        }

        public static void BeginRequest()
        {
            Interlocked.Increment(ref s_Pending);
        }

        public static void EndRequest()
        {
            Interlocked.Decrement(ref s_Pending);
        }

        /// <summary>One frame of 1/30 s: waits for pending requests, runs posts, Start, Update, coroutines, LateUpdate, destroys.</summary>
        public static void RunFrame()
        {
            WaitRequests();
            Time.frameCount++;
            // A fixed step, unlike Unity, where deltaTime is the measured time of the last frame.
            Time.deltaTime = 1f / 30;
            s_Time += Time.deltaTime;
            while (s_Posts.TryDequeue(out Action a))
            {
                Guard(a);
            }
            MonoBehaviour[] list = s_Behaviours.ToArray();
            foreach (MonoBehaviour mb in list)
            {
                if (Runs(mb) && !mb.m_Started)
                {
                    mb.m_Started = true;
                    Call(mb, "Start");
                }
            }
            CallStarted(list, "Update");
            foreach (MonoBehaviour mb in list)
            {
                if (!mb.m_Destroyed && mb.m_Coroutines.Count > 0)
                {
                    foreach (Coroutine co in mb.m_Coroutines.ToArray())
                    {
                        co.Tick();
                    }
                }
            }
            CallStarted(list, "LateUpdate");
            Object[] destroys = s_DestroyQueue.ToArray();
            s_DestroyQueue.Clear();
            foreach (Object obj in destroys)
            {
                DestroyNow(obj);
            }
        }

        private static void CallStarted(MonoBehaviour[] list, string message)
        {
            foreach (MonoBehaviour mb in list)
            {
                if (Runs(mb) && mb.m_Started)
                {
                    Call(mb, message);
                }
            }
        }

        private static void WaitRequests()
        {
            while (Volatile.Read(ref s_Pending) > 0)
            {
                Thread.Sleep(1);
            }
        }

        /// <summary>Runs frames of 1/30 s until the given game time has passed.</summary>
        public static void RunFor(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds * 30 - 1e-3);
            for (int i = 0; i < frames && !quitRequested; i++)
            {
                RunFrame();
            }
        }

        /// <summary>Calls OnApplicationPause/OnApplicationFocus(arg) on every script of an active object.</summary>
        public static void SendApplicationMessage(string name, bool arg)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (!mb.m_Destroyed && mb.m_Awoken && mb.gameObject.activeInHierarchy)
                {
                    Call(mb, name, arg);
                }
            }
        }

        /// <summary>Calls OnApplicationQuit on every live script and Application.quitting.</summary>
        public static void Quit()
        {
            SendApplicationMessage("OnApplicationQuit", false);
            Application.RaiseQuitting();
        }

        private static bool Runs(MonoBehaviour mb)
        {
            return !mb.m_Destroyed && mb.enabled && mb.m_Awoken && mb.gameObject.activeInHierarchy;
        }

        private static void Guard(Action a)
        {
            try
            {
                a();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        /// <summary>Calls the most-derived declaration of a message, private ones included; exceptions are logged.</summary>
        internal static void Call(MonoBehaviour mb, string name, bool arg = false)
        {
            Type type = mb.GetType();
            if (!s_Methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && IsMessage(x.GetParameters()));
                }
                s_Methods[(type, name)] = m;
            }
            if (m == null)
            {
                return;
            }
            try
            {
                // A Start declared as IEnumerator is invoked but its enumerator is dropped; Unity
                // would run it as a coroutine.
                m.Invoke(mb, m.GetParameters().Length == 1 ? new object[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }

        private static bool IsMessage(ParameterInfo[] ps)
        {
            return ps.Length == 0 || (ps.Length == 1 && ps[0].ParameterType == typeof(bool));
        }

        internal static void Register(GameObject go)
        {
            if (!go.m_IsAsset)
            {
                s_Objects.Add(go);
                go.m_Live = true;
            }
        }

        /// <summary>Instantiate made these objects (first is the root): register them, fill placeholders, then wake the active ones.</summary>
        internal static void Adopt(List<GameObject> made)
        {
            foreach (GameObject go in made)
            {
                go.m_IsAsset = false;
                go.m_Live = false;
                s_Objects.Add(go);
            }
            foreach (GameObject go in made)
            {
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (!(c is Transform))
                    {
                        Placeholders.Fill(c);
                        if (c is MonoBehaviour mb)
                        {
                            s_Behaviours.Add(mb);
                        }
                    }
                }
            }
            RefreshActive(made[0]);
        }

        /// <summary>A component was added to a scene object: Awake and OnEnable when its object is active.</summary>
        internal static void Added(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                s_Behaviours.Add(mb);
                if (c.gameObject.m_Live && c.gameObject.activeInHierarchy)
                {
                    Wake(mb);
                }
            }
        }

        private static void Wake(MonoBehaviour mb)
        {
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Call(mb, "Awake");
            }
            if (!mb.m_Destroyed && mb.enabled && !mb.m_OnEnabled && mb.gameObject.activeInHierarchy)
            {
                mb.m_OnEnabled = true;
                Call(mb, "OnEnable");
            }
        }

        private static void Sleep(MonoBehaviour mb)
        {
            if (mb.m_OnEnabled)
            {
                mb.m_OnEnabled = false;
                Call(mb, "OnDisable");
            }
        }

        /// <summary>After SetActive or SetParent: sends Awake/OnEnable or OnDisable where the active state changed.</summary>
        internal static void RefreshActive(GameObject go)
        {
            if (go.m_IsAsset || go.m_Destroyed)
            {
                return;
            }
            bool active = go.activeInHierarchy;
            if (go.m_Live != active)
            {
                go.m_Live = active;
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (go.m_Live != go.activeInHierarchy)
                    {
                        break;
                    }
                    if (c is MonoBehaviour mb && !mb.m_Destroyed)
                    {
                        if (active)
                        {
                            Wake(mb);
                        }
                        else
                        {
                            Sleep(mb);
                            mb.StopAllCoroutines();
                        }
                    }
                }
            }
            foreach (Transform child in go.transform.m_Children.ToArray())
            {
                RefreshActive(child.gameObject);
            }
        }

        internal static void RefreshEnabled(Behaviour b)
        {
            if (b is MonoBehaviour mb && mb.m_Awoken && !mb.m_Destroyed)
            {
                if (mb.enabled)
                {
                    Wake(mb);
                }
                else
                {
                    Sleep(mb);
                }
            }
        }

        internal static void QueueDestroy(Object obj)
        {
            s_DestroyQueue.Add(obj);
        }

        /// <summary>Destroys now: OnDisable and OnDestroy, then the object (with its children) is null.</summary>
        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj))
            {
                return;
            }
            // Destroying a Transform does nothing here and logs nothing; Unity refuses it with an
            // error.
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.m_Children.ToArray())
                {
                    DestroyNow(child.gameObject);
                }
                foreach (Component c in go.m_Components.ToArray())
                {
                    DestroyComponent(c);
                }
                go.transform.m_Parent?.m_Children.Remove(go.transform);
                go.m_Destroyed = true;
                s_Objects.Remove(go);
            }
            else if (obj is Component c && !(obj is Transform))
            {
                DestroyComponent(c);
                c.gameObject.m_Components.Remove(c);
            }
            else if (!(obj is Component))
            {
                obj.m_Destroyed = true;
            }
        }

        private static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                mb.StopAllCoroutines();
                Sleep(mb);
                if (mb.m_Awoken)
                {
                    Call(mb, "OnDestroy");
                }
                s_Behaviours.Remove(mb);
            }
            c.m_Destroyed = true;
        }
    }
}
