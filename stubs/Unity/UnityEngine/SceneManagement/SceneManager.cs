// Stand-in for the engine's SceneManager (UnityEngine.SceneManagement): one scene that is always loaded.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static int sceneCount => 1;

        public static Scene GetActiveScene() => new Scene();

        public static void LoadScene(string sceneName)
        {
            Debug.Log("SceneManager.LoadScene: " + sceneName);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Debug.Log("SceneManager.LoadScene: " + sceneBuildIndex);
        }
    }
}
