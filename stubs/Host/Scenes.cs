// The host's scene list, as Unity's build settings would hold it: what each scene the game loads
// puts in place. The editor's scenes are not written; each builder makes only the objects the
// game's code needs.
using UnityEngine;
using UnityStandIn;

namespace Host
{
	public static class Scenes
	{
		public const string First = "Boot";

		public static void Register()
		{
			Engine.SceneBuilders[First] = BuildFirst;
		}

		/// <summary>The first scene: the managers object, kept across scene loads.</summary>
		static void BuildFirst()
		{
			GameObject managers = new GameObject("Managers");
			managers.AddComponent<DontDestroyOnLoad>();
			managers.AddComponent<Managers>();
		}
	}
}
