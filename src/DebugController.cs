/*
 * Developer debug screen. It shows the current user ID and version, and lets the user ID and
 * password be typed through the on-screen keyboard. It grants currencies and resets the daily
 * bonus through the debug service, and it can clear stored state before going to the reset screen,
 * where services restart. All debug service calls end in OnApiResponse, which plays the success
 * sound and forces a data refresh only when the server reports success. The Crash methods end the
 * app through a null reference, unbounded recursion or endless object creation.
 */
using UnityEngine;
using System.Collections.Generic;

public class DebugController : MonoBehaviour
{
    public AudioClip SuccessSound;
    public AudioClip FailSound;
        
    public tk2dTextMesh UserIDSlot;
    public tk2dTextMesh PasswordSlot;
    public tk2dTextMesh VersionSlot;

    public GameObject CrashObjectTemplate;
    private List<GameObject> crashObjects;
    
    private string _guiTextInput;
    private bool _typing = false;
    
    private bool _setUID = false;
    private bool _setPW = false;

    void Start()
    {
        UserIDSlot.text = Managers.Authentication.UserID;
        PasswordSlot.text = string.Empty;
        VersionSlot.text = Managers.Initialization.Version;
	}
    
    public void ForceReloadTapped()
    {
        // Removes the stored lastversion preference before the reset screen restarts the services.
        PlayerPrefs.DeleteKey("lastversion");
        
        Managers.Audio.PlaySound(SuccessSound);
            
        Managers.ScreenMgr.NavigateTo(TScreen.ResetScreen, false);
    }
    
    public void ResetAccountTapped()
    {
        // Credentials are cleared before navigating, so the restart on the reset screen begins
        // without the old account.
        Managers.Authentication.ResetCredentials();
        
        Managers.Audio.PlaySound(SuccessSound);
        
        Managers.ScreenMgr.NavigateTo(TScreen.ResetScreen, false);
    }
    
    public void SetUserID()
    {
        Managers.ScreenMgr.keyboard.openKeyboard(string.Empty, null, onUserIDConfirmed);
    }
    
    public void onUserIDConfirmed(string message)
    {     
        // Square brackets are stripped from the typed text. An empty result leaves the stored user
        // ID and the label unchanged.
        message = message.Replace("[",string.Empty);
        message = message.Replace("]",string.Empty);
        if (message != null && message.Length > 0)
        {
            Managers.Authentication.UserID = message;
            UserIDSlot.text = Managers.Authentication.UserID;
        }      
    }
    
    private void OnGUI()
    {
    }
    
    public void SetPassword()
    {
        Managers.ScreenMgr.keyboard.openKeyboard(string.Empty, null, onPasswordConfirmed);
    }
    
    public void onPasswordConfirmed(string message)
    {     
        // Same bracket stripping as the user ID. The accepted password is then shown as plain text
        // on its label.
        message = message.Replace("[",string.Empty);
        message = message.Replace("]",string.Empty);
        if (message != null && message.Length > 0)
        {
            Managers.Authentication.Password = message;
            PasswordSlot.text = Managers.Authentication.Password;
        }  
    }
    
    public void AddWarBondsTapped()
    {
        // Each grant requests 1000 units and reports back through OnApiResponse.
        Managers.Debug.AddShards(1000, OnApiResponse);
    }
    
    public void AddGoldTapped()
    {
        Managers.Debug.AddGold(1000, OnApiResponse);
    }
    
    public void AddSalvagePointsTapped()
    {
        Managers.Debug.AddDust(1000, OnApiResponse);
    }
        
    public void ResetDailyBonusTapped()
    {
        Managers.Debug.ResetDailyBonus(OnApiResponse);
    }
    
    public void ResetAssetBundlesTapped()
    {
        Managers.Audio.PlaySound(SuccessSound);

        // Deletes Unity's cached asset bundles so they are not reused, then restarts services via
        // the reset screen.
        Caching.CleanCache();
        
        Managers.ScreenMgr.NavigateTo(TScreen.ResetScreen, false);
    }
    
    private void OnApiResponse(APIResponse response)
    {
        // A failed result plays no sound and triggers no refresh.
        if (response.Response.Result)
        {
            Managers.Audio.PlaySound(SuccessSound);
            Managers.Initialization.ForceRefresh();
        }
    }
    
    public void OnBackTapped()
    {
        Managers.ScreenMgr.NavigateTo(TScreen.Home, false);
    }
    
    public void CrashNull()
    {   
        GameObject go = null;
        go.SetActive(true);
    }
    
    public void CrashRecursive()
    {
        CrashRecursive(1);
    }
    
    public void CrashRecursive(int i)
    {
        CrashRecursive(i++);
    }
    
    public void CrashMemory()
    {
        // Instantiates copies of CrashObjectTemplate in a loop with no exit, keeping each one in
        // the list so none can be released.
        crashObjects = new List<GameObject>();
        while (true)
        {
            crashObjects.Add( Instantiate(CrashObjectTemplate) );
        }   
    }
}
