/*
 * Starts the game's web requests and keeps the statistics of the most recent one (its message name
 * and how long it took), which the next server call reports. It works before its own Startup, since
 * the login call comes first.
 */
using System;
using System.Collections;
using UnityEngine;

public class WWWManager : BasicManager
{
	string _mostRecentCallName;
	long _mostRecentCallMilliseconds;
	bool _isRecentCallValid;

	public bool IsRecentCallValid
	{
		get { return _isRecentCallValid; }
	}

	public string MostRecentCallName
	{
		get { return _mostRecentCallName; }
	}

	public long MostRecentCallMilliseconds
	{
		get { return _mostRecentCallMilliseconds; }
	}

	public void ClearRecentCallStats()
	{
		_isRecentCallValid = false;
		_mostRecentCallName = null;
		_mostRecentCallMilliseconds = 0;
	}

	public WWW Begin(string url, WWWForm form)
	{
		WWW www = form == null ? new WWW(url) : new WWW(url, form);
		StartCoroutine(TimeCall(CallName(url), www));
		return www;
	}

	public WWW LoadFromCacheOrDownload(string url, int version)
	{
		return WWW.LoadFromCacheOrDownload(url, version);
	}

	IEnumerator TimeCall(string name, WWW www)
	{
		System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
		yield return www;
		watch.Stop();
		if (string.IsNullOrEmpty(www.error))
		{
			_mostRecentCallName = name;
			_mostRecentCallMilliseconds = watch.ElapsedMilliseconds;
			_isRecentCallValid = true;
		}
	}

	/// <summary>
	/// The message parameter of a server URL, else the URL's last part.
	/// </summary>
	static string CallName(string url)
	{
		int start = url.IndexOf("message=", StringComparison.Ordinal);
		if (start < 0)
		{
			return url.Substring(url.LastIndexOf('/') + 1);
		}
		start += "message=".Length;
		int end = url.IndexOf('&', start);
		return end < 0 ? url.Substring(start) : url.Substring(start, end - start);
	}
}
