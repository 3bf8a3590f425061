// Stand-in of UnityEngine.SceneManagement: loading a scene destroys the old scene's objects (but those
// kept with DontDestroyOnLoad) and runs the host's builder for the new one (UnityStandIn.Engine.SceneBuilders).
using UnityStandIn;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		readonly string _name;
		internal Scene(string name) { _name = name; }
		public string name { get { return _name; } }
		public bool isLoaded { get { return _name != null; } }
		public bool IsValid() { return _name != null; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene(Engine.ActiveSceneName); }
		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
		public static void LoadScene(string sceneName, LoadSceneMode mode) { Engine.LoadScene(sceneName, mode == LoadSceneMode.Additive); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			LoadScene(sceneName, mode);
			return new AsyncOperation { isDone = true };
		}
	}
}
