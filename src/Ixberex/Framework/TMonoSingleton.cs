using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// MonoBehaviour singleton: S binds the instance found in the scene, or creates a GameObject named
    /// after T that survives scene loads. S is null once the application is quitting.
    /// No Unity messages are declared here, so subclasses may declare their own private ones.
    /// </summary>
    public abstract class TMonoSingleton<T> : MonoSingleton where T : TMonoSingleton<T>
    {
        private static T m_Instance;

        public static T S
        {
            get
            {
                if (isApplicationQuit)
                {
                    return null;
                }
                if (m_Instance == null)
                {
                    T inst = FindObjectOfType<T>();
                    if (inst == null)
                    {
                        GameObject go = new GameObject(typeof(T).Name);
                        DontDestroyOnLoad(go);
                        inst = go.AddComponent<T>();
                    }
                    m_Instance = inst;
                    inst.OnSingletonInit();
                }
                return m_Instance;
            }
        }

        // Called once when the instance is bound.
        public virtual void OnSingletonInit()
        {
        }
    }
}
