// Stand-in for Unity's UnityEngine.Application: the save folder, product facts, OpenURL (logged) and Quit (ends the player).
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>SAVE_DIR, else ./save under the working directory; created on use.</summary>
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("SAVE_DIR");
                dir = Path.GetFullPath(string.IsNullOrEmpty(dir) ? "save" : dir);
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static string productName => "SydaTia";
        public static string version => "1.0.0";
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;

        public static event Action quitting;

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }

        public static void Quit()
        {
            EngineHost.quitRequested = true;
        }

        internal static void RaiseQuitting()
        {
            quitting?.Invoke();
        }
    }
}
