// Stand-in for UnityEngine.SceneManagement: scenes are the host's, built in code; a load asked for
// here happens at the start of the next frame.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }

        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static int active;

        public static void LoadScene(string sceneName) => Runtime.pending = sceneName;

        public static void LoadScene(int sceneBuildIndex) => Runtime.pending = Runtime.scenes[sceneBuildIndex].name;

        public static Scene GetActiveScene() => new Scene { buildIndex = active, name = Runtime.scenes[active].name };
    }
}
