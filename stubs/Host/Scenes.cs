// The host's scene list and prefabs, as Unity's build settings and the editor's assets would hold
// them: what each scene and prefab the game loads puts in place. The editor's scenes are not
// written; each builder makes only the objects and settings the game's code needs.
using System.Reflection;
using UnityEngine;
using UnityStandIn;

namespace Host
{
	public static class Scenes
	{
		public const string First = "Boot";
		public const string ProfileSyncPopupPath = "Popups/ProfileSyncPopup";
		public const string OfferwallPopupPath = "Popups/OfferwallLoadingPopup";
		public const string LoadingSpinnerPath = "Effects/LoadingSpinner";

		public static void Register()
		{
			Engine.SceneBuilders[First] = BuildFirst<Managers>;
			Engine.PrefabBuilders[ProfileSyncPopupPath] = popup => popup.AddComponent<ProfileSyncPopup>();
			Engine.PrefabBuilders[LoadingSpinnerPath] = spinner => { };
			Engine.PrefabBuilders[OfferwallPopupPath] = popup =>
			{
				popup.AddComponent<Popup>();
				OfferwallLoadingPopup loading = popup.AddComponent<OfferwallLoadingPopup>();
				SetField(loading, "prefab", Resources.Load<Transform>(LoadingSpinnerPath));
				SetField(loading, "parent", popup.transform);
			};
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
			JsonUtility.FromJsonOverwrite("{\"offerwallPopupPath\":\"" + OfferwallPopupPath + "\"}", managers.AddComponent<IronSourceManager>());
			managers.AddComponent<T>();
		}

		/// <summary>Sets a serialized field, private ones too, to an object, as the editor does.</summary>
		public static void SetField(Object target, string field, object value)
		{
			target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
		}
	}
}
