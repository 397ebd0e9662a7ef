// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): the load takes effect at the end
// of the frame, through the scene builder that the host handed to PlayerLoop.Begin.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= PlayerLoop.sceneCount)
            {
                Debug.LogError("Scene with build index " + sceneBuildIndex + " is not in the build; nothing loaded");
                return;
            }
            PlayerLoop.sceneToLoad = sceneBuildIndex;
        }
    }
}
