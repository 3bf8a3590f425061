/*
 * Follows the version of the server's data: each reply reports it, and the last one is kept on the
 * device as "lastversion".
 */
using UnityEngine;

public class InitializationManager : BasicManager
{
	public string Version
	{
		get { return PlayerPrefs.GetString("lastversion", string.Empty); }
	}

	public void CheckVersion(string version)
	{
		if (!string.IsNullOrEmpty(version) && version != Version)
		{
			PlayerPrefs.SetString("lastversion", version);
		}
	}
}
