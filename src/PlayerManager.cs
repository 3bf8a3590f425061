/*
 * The player: the settings kept on this device, the feature locks and the user data the server
 * sends. A changed setting or user id broadcasts PLAYER_SETTING_UPDATED.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerManager : BasicManager
{
	Dictionary<string, int> _featureLocks = new Dictionary<string, int>();

	public int VIPPoints { get; private set; }
	public string TutorialFile { get; set; }
	public string MissionFile { get; set; }

	/// <summary>
	/// Music volume in percent; below 0 means muted.
	/// </summary>
	public int MusicSetting
	{
		get { return PlayerPrefs.GetInt("music_setting", 100); }
		set { PlayerPrefs.SetInt("music_setting", value); Messenger.Broadcast("PLAYER_SETTING_UPDATED"); }
	}

	/// <summary>
	/// Sound effect volume in percent; below 0 means muted.
	/// </summary>
	public int SoundSetting
	{
		get { return PlayerPrefs.GetInt("sound_setting", 100); }
		set { PlayerPrefs.SetInt("sound_setting", value); Messenger.Broadcast("PLAYER_SETTING_UPDATED"); }
	}

	public void UpdateLocks(Dictionary<string, int> locks)
	{
		_featureLocks = locks;
	}

	public void UpdateUserData(ServiceUserData userData)
	{
		VIPPoints = userData.VIPPoints;
	}

	string _userID;

	/// <summary>
	/// The signed-in player's id, taken from the login on CREDENTIALS_UPDATED.
	/// </summary>
	public string UserID
	{
		get { return _userID; }
		set
		{
			if (_userID == value) return;
			_userID = value;
			Messenger.Broadcast("PLAYER_SETTING_UPDATED");
		}
	}

	/// <summary>
	/// Speed of the battle animations; 1 is normal.
	/// </summary>
	public float CombatSpeedSetting
	{
		get { return PlayerPrefs.GetFloat("combat_speed_setting", 1f); }
	}

	void OnEnable()
	{
		Messenger.AddListener("CREDENTIALS_UPDATED", OnCredentialsUpdated);
	}

	void OnDisable()
	{
		Messenger.RemoveListener("CREDENTIALS_UPDATED", OnCredentialsUpdated);
	}

	void OnCredentialsUpdated()
	{
		UserID = Managers.Authentication.UserID;
	}
}
