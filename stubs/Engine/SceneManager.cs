// Part of the stand-in for the Unity engine: UnityEngine.SceneManagement — LoadScene (done at the end of
// the frame by EngineHost) and the active scene's build index.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal int index;
        public int buildIndex { get { return index; } }
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { EngineHost.pendingScene = sceneBuildIndex; }
        public static Scene GetActiveScene() { return new Scene { index = EngineHost.activeScene }; }
    }
}
