// Stand-in of the 2D Toolkit (tk2d) plug-in: sprites, sprite collections, fonts, text meshes and
// camera anchors. Nothing is drawn: a sprite keeps its collection, sprite id and scale, a text mesh
// keeps its text, font, scale and anchor. tk2dTextMesh.localizationKey is this game's addition: it
// shows the text that the lookup installed by the game's LocalizationManager gives for the key.
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class tk2dSpriteDefinition
{
	public string name;
	public string sourceTextureGUID;
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
	public Material[] materials;
	public tk2dSpriteDefinition[] spriteDefinitions;
	public bool loadable;
	public string dataGuid;
}

public class tk2dBaseSprite : MonoBehaviour
{
	[SerializeField] tk2dSpriteCollectionData _collection;
	[SerializeField] int _spriteId;
	[SerializeField] Vector3 _scale = Vector3.one;

	/// <summary>Names asked for while the sprite has no collection; their ids are indexes here.</summary>
	readonly List<string> _names = new List<string>();

	public tk2dSpriteCollectionData Collection { get { return _collection; } set { _collection = value; } }
	public int spriteId { get { return _spriteId; } set { _spriteId = value; } }
	public Vector3 scale { get { return _scale; } set { _scale = value; } }

	/// <summary>
	/// The index of the named definition in the collection, -1 when it has none. A sprite with no
	/// collection numbers the names it is asked for in order, so a name always gives the same id.
	/// </summary>
	public int GetSpriteIdByName(string name)
	{
		if (_collection != null)
		{
			return Array.FindIndex(_collection.spriteDefinitions, d => d.name == name);
		}
		if (!_names.Contains(name))
		{
			_names.Add(name);
		}
		return _names.IndexOf(name);
	}

	/// <summary>Shows the named sprite; an unknown name leaves the sprite as it is.</summary>
	public void SetSprite(string spriteName)
	{
		int id = GetSpriteIdByName(spriteName);
		if (id >= 0)
		{
			spriteId = id;
		}
	}
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dFontData : MonoBehaviour
{
	/// <summary>Glyph sizes by character code; null until InitDictionary. The stand-in loads no glyphs.</summary>
	public Dictionary<int, Vector2> charDict;

	public void InitDictionary()
	{
		charDict = new Dictionary<int, Vector2>();
	}
}

public class tk2dTextMesh : MonoBehaviour
{
	/// <summary>The text for a localization key; installed by the game's LocalizationManager.</summary>
	public static Func<string, string> Lookup;

	[SerializeField] string _text;
	[SerializeField] tk2dFontData _font;
	[SerializeField] Vector3 _scale = Vector3.one;
	[SerializeField] TextAnchor _anchor;

	public string text { get { return _text; } set { _text = value; } }
	public tk2dFontData font { get { return _font; } set { _font = value; } }
	public Vector3 scale { get { return _scale; } set { _scale = value; } }
	public TextAnchor anchor { get { return _anchor; } set { _anchor = value; } }

	/// <summary>Shows the looked-up text; the key itself when no lookup is installed or it finds nothing.</summary>
	public string localizationKey
	{
		set { text = (Lookup == null || value == null) ? value : Lookup(value) ?? value; }
	}

	/// <summary>Builds the mesh in Unity; nothing is drawn here.</summary>
	public void Commit()
	{
	}

	/// <summary>
	/// Bounds of the text around the origin, each character one unit wide and each line one unit
	/// high, times the scale: a longer line gives wider bounds, more lines taller ones.
	/// </summary>
	public Bounds GetEstimatedMeshBoundsForString(string str)
	{
		if (string.IsNullOrEmpty(str))
		{
			return new Bounds(Vector3.zero, Vector3.zero);
		}
		string[] lines = str.Split('\n');
		int longest = 0;
		foreach (string line in lines)
		{
			longest = Math.Max(longest, line.Length);
		}
		return new Bounds(Vector3.zero, new Vector3(longest * _scale.x, lines.Length * _scale.y, 0f));
	}
}

public class tk2dCameraAnchor : MonoBehaviour
{
	[SerializeField] Vector2 _anchorOffsetPixels;

	public Vector2 AnchorOffsetPixels { get { return _anchorOffsetPixels; } set { _anchorOffsetPixels = value; } }
}
