using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Non-generic base of TMonoSingleton; holds the quit flag shared by every MonoBehaviour singleton.
    /// </summary>
    public class MonoSingleton : MonoBehaviour
    {
        // True once the application quits (after the OnApplicationQuit messages); singletons are not created after that.
        public static bool isApplicationQuit = false;

        static MonoSingleton()
        {
            Application.quitting += () => isApplicationQuit = true;
        }
    }
}
