// Stand-in for UnityEngine.SceneManagement: scenes are registered by index and name by the host
// (Host.RegisterScene); LoadScene replaces the running scene at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
        public string name { get; }
        public int buildIndex { get; }
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
        public static Scene GetActiveScene() => Engine.activeScene;
    }
}
