// The host's scene list and prefabs, as Unity's build settings and the editor's assets would hold
// them: what each scene and prefab the game loads puts in place. The editor's scenes are not
// written; each builder makes only the objects and settings the game's code needs.
using UnityEngine;
using UnityStandIn;

namespace Host
{
	public static class Scenes
	{
		public const string First = "Boot";
		public const string ProfileSyncPopupPath = "Popups/ProfileSyncPopup";

		public static void Register()
		{
			Engine.SceneBuilders[First] = BuildFirst<Managers>;
			Engine.PrefabBuilders[ProfileSyncPopupPath] = popup => popup.AddComponent<ProfileSyncPopup>();
		}

		/// <summary>The first scene: the managers object, kept across scene loads, with the audio sources and popups its managers are given.</summary>
		public static void BuildFirst<T>() where T : Managers
		{
			GameObject managers = new GameObject("Managers");
			managers.AddComponent<DontDestroyOnLoad>();
			AudioManager audio = managers.AddComponent<AudioManager>();
			audio.musicSource = managers.AddComponent<AudioSource>();
			audio.musicSource2 = managers.AddComponent<AudioSource>();
			audio.soundfxSource = managers.AddComponent<AudioSource>();
			managers.AddComponent<AuthenticationManager>().confPopup.PopupPath = ProfileSyncPopupPath;
			managers.AddComponent<T>();
		}
	}
}
