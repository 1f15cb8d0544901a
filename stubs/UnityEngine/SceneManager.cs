// Stand-in for UnityEngine.SceneManagement.SceneManager: the scene is built by the builder that the
// start registered with EngineHost under its name.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame the current scene's objects go and the named scene loads.</summary>
        public static void LoadScene(string sceneName)
        {
            EngineHost.RequestScene(sceneName);
        }
    }
}
