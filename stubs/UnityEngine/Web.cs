// Stand-in of Unity's WWW, WWWForm, Caching and AssetBundle. WWW is a real HTTP request (POST when a
// form is given) made with HttpClient; a file:// URL is read from disk, and a path without a scheme
// is an error. An asset bundle is made from the downloaded bytes: its text names the assets it holds,
// one a line, and LoadAsset gives a blank placeholder object of that name (no editor assets exist here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using UnityStandIn;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> _fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { _fields.Add(new KeyValuePair<string, string>(fieldName, value ?? string.Empty)); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
	}

	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient _client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

		readonly Task _task;
		byte[] _bytes;
		string _error;
		AssetBundle _assetBundle;
		Action<byte[]> _onDone;

		public WWW(string url) : this(url, (WWWForm)null) { }

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			_task = Fetch(url, form);
		}

		WWW(string url, Action<byte[]> onDone) : this(url) { _onDone = onDone; }

		async Task Fetch(string url, WWWForm form)
		{
			try
			{
				if (!url.Contains("://")) { _error = "URL has no scheme: " + url; return; }
				Uri uri = new Uri(url);
				if (uri.IsFile)
				{
					string path = uri.LocalPath;
					if (!File.Exists(path)) { _error = "Couldn't open file " + path; return; }
					_bytes = await File.ReadAllBytesAsync(path);
					return;
				}
				HttpResponseMessage response = form == null
					? await _client.GetAsync(uri)
					: await _client.PostAsync(uri, new FormUrlEncodedContent(form._fields));
				_bytes = await response.Content.ReadAsByteArrayAsync();
				if (!response.IsSuccessStatusCode) _error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				_error = e.InnerException != null ? e.InnerException.Message : e.Message;
			}
		}

		public string url { get; private set; }

		public bool isDone
		{
			get
			{
				if (!_task.IsCompleted) return false;
				if (_onDone != null) { Action<byte[]> cb = _onDone; _onDone = null; if (_error == null) cb(_bytes); }
				return true;
			}
		}

		public override bool keepWaiting
		{
			// A short wait for the reply keeps a fast frame loop from spinning through its frames.
			get { if (!_task.IsCompleted) _task.Wait(5); return !isDone; }
		}

		/// <summary>
		/// Only 0 or 1 here, unlike Unity, whose progress rises during the download.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
		public string error { get { return isDone ? _error : null; } }
		public byte[] bytes { get { return isDone && _bytes != null ? _bytes : new byte[0]; } }
		public string text { get { return isDone && _bytes != null ? Encoding.UTF8.GetString(_bytes) : string.Empty; } }
		public Texture2D texture
		{
			// A blank 2 by 2 texture whatever was downloaded, unlike Unity, which decodes the
			// downloaded image.
			get { return new Texture2D(2, 2); }
		}
		public AssetBundle assetBundle
		{
			get
			{
				if (_assetBundle == null && isDone && _error == null && _bytes != null) _assetBundle = new AssetBundle(url, _bytes);
				return _assetBundle;
			}
		}

		/// <summary>
		/// Does nothing here, while Unity's Dispose aborts a request still running.
		/// </summary>
		public void Dispose() { }

		/// <summary>Gives the cached bytes of this version when Caching holds them, else downloads and caches them.</summary>
		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			string cached = Caching.FileFor(url, version);
			if (File.Exists(cached)) return new WWW(new Uri(cached).AbsoluteUri);
			return new WWW(url, bytes => Caching.Store(url, version, bytes));
		}
	}

	public static class Caching
	{
		static string Folder { get { return Path.Combine(Application.persistentDataPath, "AssetBundleCache"); } }

		/// <summary>
		/// Never read in this stub, so cached files don't expire, unlike Unity, which drops bundles
		/// unused for that many seconds.
		/// </summary>
		public static int expirationDelay { get; set; } = 12960000;

		internal static string FileFor(string url, int version)
		{
			string hash = Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(url)));
			return Path.Combine(Folder, hash + "_" + version);
		}

		internal static void Store(string url, int version, byte[] bytes)
		{
			Directory.CreateDirectory(Folder);
			File.WriteAllBytes(FileFor(url, version), bytes);
		}

		public static bool IsVersionCached(string url, int version) { return File.Exists(FileFor(url, version)); }

		public static bool MarkAsUsed(string url, int version)
		{
			string file = FileFor(url, version);
			if (!File.Exists(file)) return false;
			File.SetLastWriteTimeUtc(file, DateTime.UtcNow);
			return true;
		}

		public static bool CleanCache()
		{
			if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
			return true;
		}
	}

	public class AssetBundle : Object
	{
		readonly string[] _assetNames;

		internal AssetBundle(string name, byte[] bytes)
		{
			this.name = Path.GetFileName(name);
			_assetNames = Encoding.UTF8.GetString(bytes).Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).ToArray();
		}

		public bool Contains(string assetName) { return _assetNames.Contains(assetName); }

		public Object LoadAsset(string assetName) { return LoadAsset(assetName, typeof(GameObject)); }
		public T LoadAsset<T>(string assetName) where T : Object { return LoadAsset(assetName, typeof(T)) as T; }

		public Object LoadAsset(string assetName, Type type)
		{
			if (_destroyed || !Contains(assetName)) return null;
			Object asset;
			if (type == typeof(GameObject) || type == typeof(Object))
			{
				bool was = Engine.BuildingAsset;
				Engine.BuildingAsset = true;
				asset = new GameObject(assetName);
				Engine.BuildingAsset = was;
			}
			else
			{
				asset = (Object)Activator.CreateInstance(type, true);
				asset.name = assetName;
			}
			return asset;
		}

		public AssetBundleRequest LoadAssetAsync<T>(string assetName) where T : Object
		{
			return new AssetBundleRequest { asset = LoadAsset(assetName, typeof(T)), isDone = true };
		}

		/// <summary>
		/// The argument is ignored. Unity with true also destroys the objects already loaded from
		/// the bundle.
		/// </summary>
		public void Unload(bool unloadAllLoadedObjects) { _destroyed = true; }
	}

	public class AssetBundleRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}
}
