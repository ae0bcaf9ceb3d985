// A plain stand-in for the Unity engine, not the engine: scenes are registered by the host
// (Host.AddScene); a load takes effect at the next frame.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }
        public int buildIndex { get; }
        public Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => Host.active;
        public static void LoadScene(string name) => Host.pending = Host.Resolve(name);
        public static void LoadScene(int index) => Host.pending = Host.Resolve(index);
    }
}
