/*
 * Waits until the platform and Kongregate sign-in are ready, fetches the user account, and stores
 * the resulting user id and password in PlayerPrefs under keys split by dev or live mode. Startup
 * launches the StartupProcess coroutine, which ends by calling GetUserAccount. OnUserAccount
 * either opens a profile-sync popup or finishes at once, and the popup's answer comes back through
 * OnConfirmYes or OnConfirmNo. FinishAuthentication writes the credentials, broadcasts
 * CREDENTIALS_UPDATED and marks the manager started, and _response carries the account reply
 * between these steps.
 */
using UnityEngine;
using System.Collections.Generic;
using DorvaDex;
using System.Collections;
using DorvaDex.Data;

[AddComponentMenu("Tyrant/Managers/Authentication Manager")]
public class AuthenticationManager : GameManager
{
    public PopupLoaderHook confPopup;
    private APIResponse _response;

    const string CONF_MSG = "We've found an existing Spellstone profile linked to your {0} account.  Would you like to use this Spellstone profile?";
    
	#region Accessors

	/// <summary>
	/// Returns userID from PlayerPrefs
	/// </summary>
	public string UserID
	{
        get 
        {
            // The _debug or _live suffix keeps separate ids for dev and live builds; in dev mode
            // the key is user_id_debug.
            string key = "user_id" + (AppInfo.DevMode ? "_debug" : "_live");
            
            return PlayerPrefs.HasKey(key)
                ? PlayerPrefs.GetString(key) 
                : string.Empty;
        } 
        set
        {
            string key = "user_id" + (AppInfo.DevMode ? "_debug" : "_live");
            PlayerPrefs.SetString(key, value);
        }
	}
    
    public string Password
    {
        get {
            string key = "password" + (AppInfo.DevMode ? "_debug" : "_live");
            
            return PlayerPrefs.HasKey(key)
                ? PlayerPrefs.GetString(key) 
                : string.Empty;
        }
        set
        {
            string key = "password" + (AppInfo.DevMode ? "_debug" : "_live");
            PlayerPrefs.SetString(key, value);
        }
    }
    
	public bool HasCredentials
	{
		get { return !string.IsNullOrEmpty(UserID); }
	}
    
    public bool NoSync
    {
        get { return PlayerPrefs.HasKey("no_sync"); }
    }

	#endregion


	#region Startup

	public override void Startup()
	{
		// Lets listeners act on saved credentials before the account fetch completes;
		// FinishAuthentication broadcasts again later.
		if (HasCredentials)
		{
			Messenger.Broadcast("CREDENTIALS_UPDATED");
		}
        
        StartCoroutine(StartupProcess());
        Application.targetFrameRate = 60;
	}

    private IEnumerator StartupProcess()
    {
        // Waits for Steam auth only if that manager initialised, otherwise it goes straight to the
        // Kongregate checks. Each waiting loop yields one frame per check.
        if (Managers.Steam.Initialized)
        {
            while (!Managers.Steam.HasReceivedAuth)
            {
                yield return null;
            }
        }
        
        while (KongregateAPI.GetAPI() == null)
            yield return null;

        var kongAPI = KongregateAPI.GetAPI();
        
        while (string.IsNullOrEmpty(kongAPI.Services.GetGameAuthToken()))
            yield return null;
            
        // On WebGL the coroutine also holds until the player is no longer a guest.
        if (Application.platform == RuntimePlatform.WebGLPlayer)
        {
            while (kongAPI.Services.IsGuest())
                yield return null;
        }
        
        GetUserAccount();
    }
    
	public override void Shutdown()
	{
		_status = TManagerStatus.Shutdown;
	}
    
    public void ResetCredentials()
    {
        UserID = string.Empty;
        Password = string.Empty;
        // DeleteAll also removes no_sync and every other saved preference, not only the credential
        // keys.
        PlayerPrefs.DeleteAll();
        Messenger.Broadcast("CREDENTIALS_UPDATED");
    }

    #endregion
    #region Account Functions

    public void GetUserAccount () 
    {
        StartCoroutine(_service.GetUserAccount(OnUserAccount));
    }
    
    void OnUserAccount(APIResponse response)
    {
        _response = response;
        
        Managers.Analytics.logCortexEvent("tutorial", "0", "1");
        
        // Offers profile sync only when the reply has both a new user and a platform link and
        // credentials are already saved. A stored no_sync answer skips the popup as if the player
        // had chosen No.
        if (_response.userAccountData.NewUser.Length > 0 && HasCredentials && _response.userAccountData.PlatformLink.Length > 0)
        {
            if (NoSync)
            {
                OnConfirmNo();
                return;
            }
            
            confPopup.OpenPopup<ProfileSyncPopup>()
                .ShowAccountSync(response);
        }
        else
        {
            // The tutorial and mission files are copied only on this branch.
            Managers.Player.TutorialFile = response.userAccountData.TutorialFile;
            Managers.Player.MissionFile = response.userAccountData.MissionFile;
            FinishAuthentication();
        }
    }
    
    public void OnConfirmYes()
    {
        FinishAuthentication();
    }

    public void OnConfirmNo()
    {
        // Clearing NewUser keeps the saved user id and password in FinishAuthentication. The
        // no_sync key makes later logins skip the question until ResetSync deletes it.
        _response.userAccountData.NewUser = string.Empty;
        PlayerPrefs.SetString("no_sync", "no_sync");
        FinishAuthentication();
    }
    
    public void ResetSync()
    {
        PlayerPrefs.DeleteKey("no_sync");
    }
    
    void FinishAuthentication ()
	{
		if (_response.userAccountData.NewUser.Length > 0)
		{
            UserID = _response.userAccountData.NewUser;
            Password = _response.userAccountData.NewPassword;
		}
        
        // This runs after the NewUser step, so ForceNewPassword overrides NewPassword when both
        // are set.
        if (_response.userAccountData.ForceNewPassword.Length > 0)
        {
            Password = _response.userAccountData.ForceNewPassword;
        }
        
        if (_response.userAccountData.UseStaging)
        {
            AppInfo.EnableStagingMode(true);
        }

		Messenger.Broadcast("CREDENTIALS_UPDATED");
		_status = TManagerStatus.Started;
        Managers.Analytics.logCortexEvent("tutorial", "0", "5");
    }

	#endregion
}
