// Stand-in for the Unity engine: SceneManager, loading the scenes that the host registers in PlayerLoop.SceneBuilders.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Completes on a later frame: the roots that are not DontDestroyOnLoad go, then the scene's builder runs.
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			var op = new AsyncOperation();
			PlayerLoop.LoadSceneAsync(sceneName, op);
			return op;
		}
		public static void LoadScene(string sceneName) => PlayerLoop.LoadScene(sceneName);
	}
}
