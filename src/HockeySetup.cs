using UnityEngine;

public class HockeySetup : MonoBehaviour
{
    private static string hockeyAppID
    {
        get
        {
            // DevMode picks which HockeyApp key registers crashes, so dev and live reports stay
            // apart.
            return AppInfo.DevMode ? AppInfo.HockeyAppKeyDev : AppInfo.HockeyAppKeyLive;
        }
    }

    // Use this for initialization
    void Start()
    {
        // This is based on http://support.hockeyapp.net/discussions/problems/35427
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        try
        {
            AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            // Without a current Android activity there is nothing to register against, so setup is
            // skipped.
            if (activity == null)
            {
                return;
            }

            // Rather a multistep process, as Unity 4.2 has a bug when implementing
            // the UnityCrashManagerListener interface in a new java class, so
            // we need to be more direct.
            using (AndroidJavaClass crashManagerClass = new AndroidJavaClass("net.hockeyapp.android.CrashManager"))
            {
                // Registers the crash manager with the activity and the chosen app key by calling
                // the Java class directly.
                crashManagerClass.CallStatic("register", activity, hockeyAppID);
            }
        }
        finally
        {
            // The finally block releases the UnityPlayer class reference even on an early return
            // or an exception.
            if (unityPlayer != null)
            {
                unityPlayer.Dispose();
            }
        }
    }
}
