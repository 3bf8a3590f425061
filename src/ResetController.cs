/*
 * Restarts the game's services and then loads the scene the app should be in. Start shuts every
 * manager down, and the shutdown message starts them again. The ready message then hands control
 * to the screen manager and Startup. The listeners are added in Awake, before Start, so both
 * messages are caught.
 */
using UnityEngine;
using Tyrant.Data;
using static DorvaDex.AbstractManagers;

[AddComponentMenu("Tyrant/Reset/Reset Controller")]
public class ResetController : MonoBehaviour
{ 
    void Awake()
    {
        Messenger.AddListener("MANAGERS_BECAME_READY", OnManagersBecameReady);
        Messenger.AddListener("MANAGERS_SHUTDOWN", OnManagersShutdown); 
    }
    
    void Start()
    {
        // Ensure all manager scripts are removed from the scene before starting the validation sequence.
        DorvaDex.AbstractManagers.ForceShutdown();
    }
    
    void Update()
    {
    }
    
    void OnDestroy()
    {
        Messenger.RemoveListener("MANAGERS_BECAME_READY", OnManagersBecameReady);
        Messenger.RemoveListener("MANAGERS_SHUTDOWN", OnManagersShutdown);
    }
    
    void OnManagersShutdown()
    {
        DorvaDex.AbstractManagers.ForceStartup();
    }
    
    void OnManagersBecameReady()
    {
        Managers.ScreenMgr.BecameReady();
		Startup.LoadAppropriateScene();
	}
}
