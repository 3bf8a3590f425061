/*
 * SceneToLoad always returns null, and the serialized fields are not read in this class.
 */
using UnityEngine;

public class SceneBootstrap : MonoBehaviour 
{
	[SerializeField]
	int defaultSceneIndex;
	[SerializeField]
	bool loadThisScene = true;

	public static string SceneToLoad {
		get {
			return null;
		}
	}
}
