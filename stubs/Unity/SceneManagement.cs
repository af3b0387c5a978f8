// Stand-in for Unity's scene management, not Unity: scenes are built by the host's registered builders.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>The load happens at the end of the frame, as in Unity.</summary>
        public static void LoadScene(string sceneName)
        {
            EngineLoop.LoadScene(sceneName);
        }

        public static Scene GetSceneAt(int index)
        {
            return new Scene { name = EngineLoop.CurrentScene };
        }
    }
}
