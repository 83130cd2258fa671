// Stand-in for Unity's UnityEngine.SceneManagement.SceneManager: records the loaded scenes; scenes load empty (the code loads one additively).
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static readonly List<string> s_LoadedScenes = new List<string>();

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            s_LoadedScenes.Add(sceneName);
            Debug.Log("Scene loaded: " + sceneName);
        }
    }
}
