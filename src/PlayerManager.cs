/*
 * The player: the settings kept on this device, the feature locks and the user data the server
 * sends. A changed setting or user id broadcasts PLAYER_SETTING_UPDATED; a changed location
 * (user_data's current_location) broadcasts CHANGE_LOCATION.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerManager : BasicManager
{
	Dictionary<string, int> _featureLocks = new Dictionary<string, int>();

	public int VIPPoints { get; private set; }
	public int SalvagePoints { get; private set; }
	public int WarBonds { get; private set; }
	public string TutorialFile { get; set; }
	public string MissionFile { get; set; }

	/// <summary>
	/// Music volume in percent; below 0 means muted.
	/// </summary>
	public int MusicSetting
	{
		get { return PlayerPrefs.GetInt("music_setting", 100); }
		set { PlayerPrefs.SetInt("music_setting", value); SettingUpdated(); }
	}

	/// <summary>
	/// Sound effect volume in percent; below 0 means muted.
	/// </summary>
	public int SoundSetting
	{
		get { return PlayerPrefs.GetInt("sound_setting", 100); }
		set { PlayerPrefs.SetInt("sound_setting", value); SettingUpdated(); }
	}

	/// <summary>
	/// Whether the card lists show copies of a card as one entry; off until the player turns it on.
	/// </summary>
	public bool GroupCardsSetting
	{
		get { return PlayerPrefs.GetInt("group_cards_setting", 0) > 0; }
		set { PlayerPrefs.SetInt("group_cards_setting", value ? 1 : 0); SettingUpdated(); }
	}

	/// <summary>
	/// How fast battles play; 1 is normal speed.
	/// </summary>
	public float CombatSpeedSetting
	{
		get { return PlayerPrefs.GetFloat("combat_speed_setting", 1f); }
		set { PlayerPrefs.SetFloat("combat_speed_setting", value); SettingUpdated(); }
	}

	void SettingUpdated()
	{
		Messenger.Broadcast("PLAYER_SETTING_UPDATED");
	}

	public void UpdateLocks(Dictionary<string, int> locks)
	{
		_featureLocks = locks;
	}

	/// <summary>
	/// Whether the server locks the feature ("upgrade", "fusion", "runes", "mythic"): a lock above 0.
	/// </summary>
	public bool IsFeatureLocked(string feature)
	{
		int locked;
		return _featureLocks.TryGetValue(feature, out locked) && locked > 0;
	}

	public void UpdateUserData(ServiceUserData userData)
	{
		VIPPoints = userData.VIPPoints;
		SalvagePoints = userData.SalvagePoints;
		WarBonds = userData.WarBonds;
		CurrentLocationID = userData.CurrentLocationID;
	}

	int _currentLocationID;

	/// <summary>
	/// The map location the player is at; a change broadcasts CHANGE_LOCATION with the new one.
	/// </summary>
	public int CurrentLocationID
	{
		get { return _currentLocationID; }
		set
		{
			if (_currentLocationID == value) return;
			_currentLocationID = value;
			Messenger<int>.Broadcast("CHANGE_LOCATION", value);
		}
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
			SettingUpdated();
		}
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
