// Part of the stand-in for the Unity engine: UnityEngine.SceneManagement — LoadScene (done at the end of
// the frame by EngineHost) and the active scene's build index and name.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal int index;
        public int buildIndex { get { return index; } }
        public string name { get { return index >= 0 ? "Scene" + index : ""; } }
        public bool IsValid() { return index >= 0; }
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { EngineHost.pendingScene = sceneBuildIndex; }
        public static void LoadScene(string sceneName)
        {
            int i;
            if (sceneName != null && sceneName.StartsWith("Scene") && int.TryParse(sceneName.Substring(5), out i)) LoadScene(i);
            else Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
        }
        public static Scene GetActiveScene() { return new Scene { index = EngineHost.activeScene }; }
        public static int sceneCount { get { return 1; } }
    }
}
