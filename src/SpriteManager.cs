/*
 * The game's pictures: sprites shown from the game's sprite collections and bundles, and images
 * fetched from the web, which come back as a new sprite object with a collection of their own.
 * The cached loader keeps each image in a file under the persistent data path.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

public class SpriteManager : BasicManager
{
	/// <summary>
	/// Shows the named picture on the sprite. The type and bundle say where the art lives; the
	/// sprite's collection holds the pictures by name.
	/// </summary>
	public void SwapSprite(tk2dBaseSprite sprite, TSprite type, string name, int bundle = 0)
	{
		sprite.SetSprite(name);
	}

	/// <summary>
	/// Fetches the image at the url and calls back with a sprite object showing it, inactive when
	/// hidden; nothing is called back when the fetch fails.
	/// </summary>
	public void LoadWebSprite(string url, Action<GameObject> callback, bool hidden)
	{
		StartCoroutine(LoadSprite(url, url, null, callback, hidden));
	}

	/// <summary>
	/// As LoadWebSprite, but the image is read from its cache file once it has been fetched.
	/// </summary>
	public void LoadCachedSprite(string url, Action<GameObject> callback, bool hidden)
	{
		string file = Path.Combine(Application.persistentDataPath, "WebSprites", CryptUtils.GetMd5Hash(url));
		StartCoroutine(LoadSprite(url, File.Exists(file) ? file : url, file, callback, hidden));
	}

	IEnumerator LoadSprite(string url, string source, string cacheFile, Action<GameObject> callback, bool hidden)
	{
		WWW www = new WWW(source == cacheFile ? "file://" + source : source);
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.LogWarning("Web sprite " + url + " failed: " + www.error);
			yield break;
		}
		if (cacheFile != null && source != cacheFile)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(cacheFile));
			File.WriteAllBytes(cacheFile, www.bytes);
		}

		tk2dSpriteCollectionData collection = new GameObject("WebSpriteCollection").AddComponent<tk2dSpriteCollectionData>();
		Material material = new Material(Shader.Find("Unlit/Transparent"));
		material.mainTexture = www.texture;
		collection.materials = new Material[] { material };
		collection.spriteDefinitions = new tk2dSpriteDefinition[] { new tk2dSpriteDefinition { name = url } };

		GameObject sprite = new GameObject(url);
		sprite.SetActive(!hidden);
		sprite.AddComponent<tk2dSprite>().Collection = collection;
		callback(sprite);
	}
}
