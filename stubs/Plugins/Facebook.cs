// Stand-in of the Facebook SDK's loader and component factory (a sign-in service, not rebuilt):
// a loader makes the platform's component when it starts; the factory finds or adds the SDK's
// components on one shared GameObject; nothing signs in.
using UnityEngine;

namespace FB
{
	public abstract class CompiledFacebookLoader : MonoBehaviour
	{
		protected abstract Facebook.IFacebook fb { get; }

		/// <summary>As the SDK's loader does: makes the platform's Facebook component, then removes itself.</summary>
		void Start()
		{
			Facebook.IFacebook loaded = fb;
			Destroy(this);
		}
	}
}

namespace Facebook
{
	public interface IFacebook
	{
	}

	public class IOSFacebook : MonoBehaviour, IFacebook
	{
	}

	public enum IfNotExist { AddNew, ReturnNull }

	public static class FBComponentFactory
	{
		const string GameObjectName = "UnityFacebookSDKPlugin";

		static GameObject _facebookGameObject;

		/// <summary>The component on the shared object; added when missing unless ifNotExist is ReturnNull.</summary>
		public static T GetComponent<T>(IfNotExist ifNotExist = IfNotExist.AddNew) where T : MonoBehaviour
		{
			if (!_facebookGameObject)
			{
				_facebookGameObject = new GameObject(GameObjectName);
				Object.DontDestroyOnLoad(_facebookGameObject);
			}
			T component = _facebookGameObject.GetComponent<T>();
			if (component == null && ifNotExist == IfNotExist.AddNew)
			{
				component = _facebookGameObject.AddComponent<T>();
			}
			return component;
		}
	}
}
