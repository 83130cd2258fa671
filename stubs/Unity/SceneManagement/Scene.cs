// Stand-in for Unity's UnityEngine.SceneManagement.Scene: a loaded scene's name.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(string name)
        {
            this.name = name;
        }

        public string name { get; }
        public bool isLoaded => name != "";
    }
}
