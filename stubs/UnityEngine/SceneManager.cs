// Stand-in for the Unity engine: scene loading (UnityEngine.SceneManagement). Scenes are not written: a loaded scene starts empty.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static string active = "";
        internal static string requested;

        public static void LoadScene(string sceneName)
        {
            requested = sceneName;
            if (!Host.inFrame)
                Host.LoadRequestedScene();
        }

        public static Scene GetActiveScene() => new Scene { name = active };
    }
}
