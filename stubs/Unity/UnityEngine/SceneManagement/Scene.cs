// Stand-in for the engine's Scene (UnityEngine.SceneManagement): the single loaded scene.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name => "Main";
        public int buildIndex => 0;
        public bool isLoaded => true;
        public bool IsValid() => true;
    }
}
