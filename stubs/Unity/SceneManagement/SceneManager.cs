// Stand-in for Unity's UnityEngine.SceneManagement.SceneManager: records loaded scenes; scenes load empty.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static readonly List<string> s_Loaded = new List<string>();

        /// <summary>Stand-in only: names of the loaded scenes, in load order.</summary>
        public static IReadOnlyList<string> loadedScenes => s_Loaded;

        internal static void Clear()
        {
            s_Loaded.Clear();
        }

        /// <summary>Single mode first unloads every root not kept by DontDestroyOnLoad.</summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (mode == LoadSceneMode.Single)
            {
                s_Loaded.Clear();
                EngineHost.UnloadScene();
            }
            s_Loaded.Add(sceneName);
        }
    }
}
