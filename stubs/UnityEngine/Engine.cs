// Host side of the engine stand-in (not a Unity API): what the Unity player does between the
// game's scripts. It keeps the live objects, runs one frame at a time (Start, FixedUpdate, Update,
// coroutines, LateUpdate, deferred destroys), calls message methods by name and clones objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace UnityStandIn
{
	public static class Engine
	{
		static readonly List<GameObject> _objects = new List<GameObject>();
		static readonly List<Coroutine> _coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<float, UnityEngine.Object>> _pendingDestroys = new List<KeyValuePair<float, UnityEngine.Object>>();
		static readonly Dictionary<string, MethodInfo> _methodCache = new Dictionary<string, MethodInfo>();

		/// <summary>Seconds of game time each frame advances.</summary>
		public static float FrameTime = 1f / 60f;

		/// <summary>Builders of the scenes the host knows, as Unity's scene list would; run by SceneManager.LoadScene.</summary>
		public static readonly Dictionary<string, Action> SceneBuilders = new Dictionary<string, Action>();

		/// <summary>Builders of the prefabs Resources.Load can give; each builds its asset once, out of the scene.</summary>
		public static readonly Dictionary<string, Action<GameObject>> PrefabBuilders = new Dictionary<string, Action<GameObject>>();
		static readonly Dictionary<string, GameObject> _prefabs = new Dictionary<string, GameObject>();

		/// <summary>Every clip an AudioSource played, in order.</summary>
		public static readonly List<AudioClip> PlayedClips = new List<AudioClip>();

		internal static bool BuildingAsset;
		internal static string ActiveSceneName = "Boot";

		/// <summary>Destroys every object, stops every coroutine and resets time and the scene: a fresh player for a test.</summary>
		public static void Reset()
		{
			foreach (GameObject go in _objects.ToArray()) DestroyNow(go);
			_objects.Clear();
			_coroutines.Clear();
			_pendingDestroys.Clear();
			_prefabs.Clear();
			PrefabBuilders.Clear();
			SceneBuilders.Clear();
			PlayedClips.Clear();
			ActiveSceneName = "Boot";
			Time.Reset();
		}

		/// <summary>Runs one frame.</summary>
		public static void Step()
		{
			// Each frame advances by the fixed FrameTime (times timeScale), not by measured real
			// time as in Unity.
			Time.Advance(FrameTime);
			foreach (MonoBehaviour b in Behaviours())
			{
				if (!b._started && b.isActiveAndEnabled && !b._destroyed)
				{
					b._started = true;
					object r = Call(b, "Start", null);
					if (r is IEnumerator e) b.StartCoroutine(e);
				}
			}
			// FixedUpdate runs exactly once per frame here, while Unity runs it zero or more times
			// on its own fixed timestep.
			SendToStarted("FixedUpdate");
			SendToStarted("Update");
			foreach (Coroutine c in _coroutines.ToArray())
			{
				if (c._done) continue;
				if (c._owner._destroyed || !c._owner.gameObject.activeInHierarchy) { c.Stop(); continue; }
				if (c.Ready()) Advance(c);
			}
			_coroutines.RemoveAll(c => c._done);
			SendToStarted("LateUpdate");
			foreach (KeyValuePair<float, UnityEngine.Object> d in _pendingDestroys.ToArray())
			{
				if (d.Key <= Time.time)
				{
					_pendingDestroys.Remove(d);
					DestroyNow(d.Value);
				}
			}
		}

		/// <summary>Runs frames until the condition holds; false if it still fails after maxFrames.</summary>
		public static bool RunUntil(Func<bool> condition, int maxFrames)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (condition()) return true;
				Step();
			}
			return condition();
		}

		public static void RunFrames(int frames)
		{
			for (int i = 0; i < frames; i++) Step();
		}

		/// <summary>Runs frames for the given seconds of game time.</summary>
		public static void RunSeconds(float seconds)
		{
			float end = Time.time + seconds;
			while (Time.time < end) Step();
		}

		internal static IEnumerable<GameObject> LiveObjects() { return _objects.Where(g => !g._destroyed && !g._isAsset).ToArray(); }

		static MonoBehaviour[] Behaviours()
		{
			return _objects.Where(g => !g._isAsset && !g._destroyed).SelectMany(g => g._components).OfType<MonoBehaviour>().ToArray();
		}

		/// <summary>Calls a frame message on every started, active and enabled behaviour.</summary>
		static void SendToStarted(string message)
		{
			foreach (MonoBehaviour b in Behaviours()) if (b._started && b.isActiveAndEnabled && !b._destroyed) Invoke(b, message);
		}

		internal static void Register(GameObject go) { _objects.Add(go); }

		#region messages
		static MethodInfo Find(Type type, string name, int args)
		{
			string key = type.FullName + ":" + name + ":" + args;
			MethodInfo m;
			if (_methodCache.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
			{
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args && !x.IsGenericMethodDefinition);
			}
			_methodCache[key] = m;
			return m;
		}

		/// <summary>Calls a method by name (any access level, base classes too) with no argument or one; false if there is none.</summary>
		public static bool Invoke(object target, string name, object arg = null, bool allowArg = false)
		{
			MethodInfo m = allowArg ? Find(target.GetType(), name, 1) ?? Find(target.GetType(), name, 0) : Find(target.GetType(), name, 0);
			if (m == null) return false;
			try
			{
				m.Invoke(target, m.GetParameters().Length == 1 ? new object[] { arg } : null);
			}
			catch (TargetInvocationException ex)
			{
				Debug.LogException(ex.InnerException);
			}
			return true;
		}

		/// <summary>Calls a method by name and returns its result (exceptions pass through).</summary>
		public static object Call(object target, string name, object arg)
		{
			MethodInfo m = arg != null ? Find(target.GetType(), name, 1) ?? Find(target.GetType(), name, 0) : Find(target.GetType(), name, 0) ?? Find(target.GetType(), name, 1);
			if (m == null) return null;
			object[] args = m.GetParameters().Length == 1 ? new object[] { arg } : null;
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException ex)
			{
				Debug.LogException(ex.InnerException);
				return null;
			}
		}
		#endregion

		#region lifecycle
		internal static void ComponentAdded(Component c)
		{
			if (c.gameObject._isAsset || !c.gameObject.activeInHierarchy) return;
			Wake(c);
		}

		static void Wake(Component c)
		{
			if (!c._awoken)
			{
				c._awoken = true;
				if (c is MonoBehaviour) Invoke(c, "Awake");
			}
			if (c is Behaviour b && b.enabled && c is MonoBehaviour && !c._destroyed) Invoke(c, "OnEnable");
		}

		internal static void HierarchyActivationChanged(GameObject go, bool active)
		{
			if (go._isAsset) return;
			foreach (Component c in go._components.ToArray())
			{
				if (c._destroyed) continue;
				if (active) Wake(c);
				else if (c is MonoBehaviour mb)
				{
					if (mb.enabled && mb._awoken) Invoke(mb, "OnDisable");
					StopCoroutines(mb);
				}
			}
			foreach (Transform child in go.transform)
			{
				if (child.gameObject._activeSelf) HierarchyActivationChanged(child.gameObject, active);
			}
		}

		internal static void ScheduleDestroy(UnityEngine.Object obj, float delay)
		{
			_pendingDestroys.Add(new KeyValuePair<float, UnityEngine.Object>(Time.time + delay, obj));
		}

		internal static void DestroyNow(UnityEngine.Object obj)
		{
			if (obj._destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform) DestroyNow(child.gameObject);
				bool active = go.activeInHierarchy;
				foreach (Component c in go._components.ToArray()) DestroyComponent(c, active);
				if (go.transform._parent != null) go.transform._parent._children.Remove(go.transform);
				go._destroyed = true;
				_objects.Remove(go);
			}
			else if (obj is Transform)
			{
				DestroyNow(((Transform)obj).gameObject);
			}
			else if (obj is Component comp)
			{
				DestroyComponent(comp, comp.gameObject != null && comp.gameObject.activeInHierarchy);
				comp.gameObject?._components.Remove(comp);
			}
			else
			{
				obj._destroyed = true;
			}
		}

		static void DestroyComponent(Component c, bool active)
		{
			if (c is MonoBehaviour mb && !c.gameObject._isAsset)
			{
				if (active && mb.enabled && mb._awoken) Invoke(mb, "OnDisable");
				StopCoroutines(mb);
				if (mb._awoken) Invoke(mb, "OnDestroy");
			}
			c._destroyed = true;
		}
		#endregion

		#region coroutines
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine(owner, routine);
			if (routine == null) { c._done = true; return c; }
			_coroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine c in _coroutines) if (c._owner == (object)owner) c.Stop();
		}

		static void Advance(Coroutine c)
		{
			c._wait = null;
			try
			{
				if (!c._routine.MoveNext()) { c._done = true; return; }
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				c._done = true;
				return;
			}
			object y = c._routine.Current;
			c._resumeFrame = Time.frameCount + 1;
			c._resumeTime = 0f;
			if (y is WaitForSeconds w) c._resumeTime = Time.time + w._seconds;
			else if (y is Coroutine || y is CustomYieldInstruction || y is AsyncOperation) c._wait = y;
			else if (y is IEnumerator nested) c._wait = StartCoroutine(c._owner, nested);
		}
		#endregion

		#region cloning
		internal static UnityEngine.Object Clone(UnityEngine.Object original, Transform parent)
		{
			if (original is GameObject go) return CloneGameObject(go, parent);
			if (original is Component comp)
			{
				GameObject clone = CloneGameObject(comp.gameObject, parent);
				int index = comp.gameObject._components.IndexOf(comp);
				return clone._components[index];
			}
			UnityEngine.Object copy = original.CloneShallow();
			copy.name = original.name + "(Clone)";
			copy._destroyed = false;
			return copy;
		}

		static GameObject CloneGameObject(GameObject original, Transform parent)
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			bool asset = BuildingAsset;
			GameObject clone = CopyTree(original, map);
			clone.name = original.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in map)
			{
				if (pair.Key is MonoBehaviour || (pair.Key is Component && !(pair.Key is Transform))) CopyFields(pair.Key, pair.Value, map);
			}
			if (parent != null) clone.transform.SetParent(parent, false);
			if (!asset && clone.activeInHierarchy) HierarchyActivationChanged(clone, true);
			return clone;
		}

		static GameObject CopyTree(GameObject original, Dictionary<object, object> map)
		{
			bool was = BuildingAsset;
			BuildingAsset = true;
			GameObject clone = new GameObject(original.name);
			BuildingAsset = was;
			clone._isAsset = was;
			clone._activeSelf = original._activeSelf;
			map[original] = clone;
			map[original.transform] = clone.transform;
			clone.transform.localPosition = original.transform.localPosition;
			clone.transform.localRotation = original.transform.localRotation;
			clone.transform.localScale = original.transform.localScale;
			foreach (Component c in original._components)
			{
				if (c is Transform || c._destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.gameObject = clone;
				clone._components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in original.transform)
			{
				GameObject childClone = CopyTree(child.gameObject, map);
				childClone.transform._parent = clone.transform;
				clone.transform._children.Add(childClone.transform);
			}
			return clone;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			// The game's scripts keep their serialized fields; the stand-ins' own components keep all their state.
			foreach (FieldInfo f in Serialization.SerializedFields(from.GetType())) f.SetValue(to, Remap(f.GetValue(from), map));
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				string assembly = t.Assembly.GetName().Name;
				if (assembly != "UnityEngine" && assembly != "Plugins") continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsInitOnly) f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			object mapped;
			if (map.TryGetValue(value, out mapped)) return mapped;
			if (value is Array array && !(value is string))
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object o in list) copy.Add(Remap(o, map));
				return copy;
			}
			if (Serialization.IsSerializableClass(value.GetType()))
			{
				object copy = Activator.CreateInstance(value.GetType());
				foreach (FieldInfo f in Serialization.SerializedFields(value.GetType())) f.SetValue(copy, Remap(f.GetValue(value), map));
				return copy;
			}
			return value;
		}
		#endregion

		#region resources and scenes
		internal static GameObject Prefab(string path)
		{
			GameObject prefab;
			if (_prefabs.TryGetValue(path, out prefab)) return prefab;
			Action<GameObject> build;
			if (!PrefabBuilders.TryGetValue(path, out build)) return null;
			bool was = BuildingAsset;
			BuildingAsset = true;
			try
			{
				prefab = new GameObject(System.IO.Path.GetFileName(path));
				build(prefab);
			}
			finally
			{
				BuildingAsset = was;
			}
			_prefabs[path] = prefab;
			return prefab;
		}

		internal static void LoadScene(string name, bool additive)
		{
			if (!additive)
			{
				foreach (GameObject go in LiveObjects())
				{
					if (go.transform.parent == null && !go._dontDestroyOnLoad) ScheduleDestroy(go, 0f);
				}
				ActiveSceneName = name;
				Time.LevelLoaded();
			}
			Action builder;
			// A scene name with no builder does nothing here, while Unity logs an error for a
			// scene it cannot load.
			if (SceneBuilders.TryGetValue(name, out builder)) builder();
		}
		#endregion
	}
}
