// Stand-in for UnityEngine.Application and UnityEngine.SceneManagement.SceneManager: each request
// is printed, the loaded scene's index is kept, and Quit raises quitting for the host.
using System;

namespace UnityEngine
{
    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static event Action quitting;

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            quitting?.Invoke();
        }

        public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }

        public static void LoadLevel(int index)
        {
            Debug.Log("Application.LoadLevel " + index);
            loadedLevel = index;
        }

        internal static void Reset()
        {
            loadedLevel = 0;
            quitting = null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadSceneAsync(int sceneBuildIndex)
        {
            Debug.Log("SceneManager.LoadSceneAsync " + sceneBuildIndex);
            Application.loadedLevel = sceneBuildIndex;
        }
    }
}
