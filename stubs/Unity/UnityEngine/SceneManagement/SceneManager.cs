// Stand-in for the engine's SceneManager (UnityEngine.SceneManagement): the project imports the namespace but
// loads no scene (there is one, made in code), so only the namespace and this empty class exist.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
