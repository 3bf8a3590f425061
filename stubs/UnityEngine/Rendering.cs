// Stand-in of Unity's rendering types: renderers, materials, shaders, line renderers, curves,
// animators and gizmos hold what is set on them; nothing is drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class Shader : Object
	{
		public bool isSupported { get { return true; } }
		/// <summary>
		/// Any name gives a new Shader whose isSupported is true here, unlike Unity, where
		/// Shader.Find returns null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> _offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Color> _colors = new Dictionary<string, Color>();
		readonly Dictionary<string, float> _floats = new Dictionary<string, float>();

		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			mainTexture = source.mainTexture;
			foreach (var p in source._offsets) _offsets[p.Key] = p.Value;
			foreach (var p in source._colors) _colors[p.Key] = p.Value;
			foreach (var p in source._floats) _floats[p.Key] = p.Value;
		}

		public Shader shader { get; set; }
		public Texture mainTexture { get; set; }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetTextureOffset(string name, Vector2 offset) { _offsets[name] = offset; }
		public Vector2 GetTextureOffset(string name) { Vector2 v; return _offsets.TryGetValue(name, out v) ? v : Vector2.zero; }
		public void SetColor(string name, Color c) { _colors[name] = c; }
		public Color GetColor(string name) { Color c; return _colors.TryGetValue(name, out c) ? c : Color.white; }
		public void SetFloat(string name, float f) { _floats[name] = f; }
		public float GetFloat(string name) { float f; return _floats.TryGetValue(name, out f) ? f : 0f; }
	}

	public class Renderer : Component
	{
		Material[] _materials = new Material[] { new Material(Shader.Find("Standard")) };
		public bool enabled { get; set; } = true;
		public Material material { get { return _materials.Length > 0 ? _materials[0] : null; } set { _materials = new Material[] { value }; } }
		/// <summary>
		/// material and sharedMaterial give the same object here, so a change made through either
		/// is seen by both, unlike Unity, where reading material makes a copy for this renderer.
		/// </summary>
		public Material sharedMaterial { get { return material; } set { material = value; } }
		public Material[] materials { get { return _materials; } set { _materials = value; } }
		public Material[] sharedMaterials { get { return _materials; } set { _materials = value; } }
		/// <summary>
		/// This is always a zero-size box at the transform's position, unlike Unity, whose renderer
		/// bounds enclose what the renderer draws, in world space.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class LineRenderer : Renderer
	{
		Vector3[] _positions = new Vector3[0];
		public int positionCount { get { return _positions.Length; } set { System.Array.Resize(ref _positions, value); } }
		public void SetVertexCount(int count) { positionCount = count; }
		public void SetPosition(int index, Vector3 position) { _positions[index] = position; }
		public Vector3 GetPosition(int index) { return _positions[index]; }
	}

	public struct Keyframe
	{
		public float time;
		public float value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys.OrderBy(k => k.time).ToArray(); }

		public float Evaluate(float time)
		{
			if (keys.Length == 0) return 0f;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
			{
				if (time <= keys[i].time)
				{
					Keyframe a = keys[i - 1], b = keys[i];
					float t = (time - a.time) / (b.time - a.time);
					// Smooth between keys, as Unity's default flat tangents give.
					return a.value + (b.value - a.value) * (t * t * (3f - 2f * t));
				}
			}
			return keys[keys.Length - 1].value;
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> _parameters = new Dictionary<string, object>();
		public float speed { get; set; } = 1f;
		public void SetBool(string name, bool value) { _parameters[name] = value; }
		public bool GetBool(string name) { object v; return _parameters.TryGetValue(name, out v) && (bool)v; }
		public void SetFloat(string name, float value) { _parameters[name] = value; }
		public float GetFloat(string name) { object v; return _parameters.TryGetValue(name, out v) ? (float)v : 0f; }
	}

	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
	}
}
