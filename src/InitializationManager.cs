/*
 * Follows the version of the server's data: each reply reports it, and the last one is kept on the
 * device as "lastversion". ForceRefresh asks the server for the player's data again.
 */
using UnityEngine;

public class InitializationManager : GameManager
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

	/// <summary>
	/// Fetches the player's account again; building its reply pushes the new values into the
	/// managers.
	/// </summary>
	public void ForceRefresh()
	{
		StartCoroutine(_service.GetUserAccount(delegate { }));
	}
}
