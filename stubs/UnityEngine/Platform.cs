// Stand-in of Unity's platform services: Social (no signed-in user) and the Android Java bridge
// (no Java here: classes give null statics and calls do nothing).
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		string id { get; }
		string userName { get; }
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public string id { get { return "0"; } }
			public string userName { get { return string.Empty; } }
			public bool authenticated { get { return false; } }
			/// <summary>
			/// Always reports a failed sign-in to the callback at once, whereas in Unity the active
			/// social platform tries to authenticate the user.
			/// </summary>
			public void Authenticate(Action<bool> callback) { callback(false); }
		}

		public static ILocalUser localUser { get; } = new LocalUser();
	}

	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) { return default(T); }
		public void Call(string methodName, params object[] args) { }
		public T GetStatic<T>(string fieldName) { return default(T); }
		public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
		public void CallStatic(string methodName, params object[] args) { }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
