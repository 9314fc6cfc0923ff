// Stand-in for UnityEngine.SceneManagement: scenes are registered by index and name by the host
// (Host.RegisterScene); LoadScene replaces the running scene at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(string name) { this.name = name; }
        public string name { get; }
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
        public static Scene GetActiveScene() => Engine.activeScene;
    }
}
