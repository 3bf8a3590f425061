/*
 * Holds per-build settings in a ScriptableObject asset that is loaded on first use from Resources
 * and read through static properties. Many getters choose a dev or live field by DevMode, which is
 * fixed false here, so the live values come back. StagingMode is a runtime flag that takes
 * priority when the server URL is chosen. Build details are read once from a cloud build manifest
 * in Resources and cached, with a placeholder for any missing key. ServerRevision records whether
 * the server revision changed during the session.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Serialization;
using static DorvaDex.MilaNex;
using DorvaDex.Data;

public class AppInfo : ScriptableObject
{
	/// <summary>
	/// Cache for the loaded asset; null until the first access through instance.
	/// </summary>
	static private AppInfo _instance;

	#region Build Settings
	/// <summary>
	/// Unity does not serialize it, so it starts false on every load and changes only through
	/// EnableStagingMode.
	/// </summary>
	bool stagingMode;
	/// <summary>
	/// FormerlySerializedAs lets assets saved under the old name client_version still load into
	/// clientVersion.
	/// </summary>
	[SerializeField]
	[FormerlySerializedAs("client_version")]
	int clientVersion;
	/// <summary>
	/// The initializer applies only when the asset holds no saved value; SteamAppID casts it to
	/// uint, so a negative entry such as -1 would read as 4294967295.
	/// </summary>
	[SerializeField]
	int steamAppID = 480;

	/// <summary>
	/// Read only by ApkVersion, which turns true into -1 and false into 0.
	/// </summary>
	[SerializeField]
	bool send_apk_version;

	[SerializeField]
	string assetUrl;
	[SerializeField]
	string devUrl;
	[SerializeField]
	string liveUrl;
	[SerializeField]
	string stagingUrl;

	[SerializeField]
	string iapAndroidPublicKeyDev;
	[SerializeField]
	string iapAndroidPublicKey;
	[SerializeField]
    string appleIdKeyDev;
	[SerializeField]
	string appleIdKeyLive;

	[SerializeField]
	string _clientID;

	// Keen
	[Header("Keen")]
	[SerializeField]
	string keenWriteKeyDev;
	[SerializeField]
	string keenWriteKeyLive;
	[SerializeField]
	string keenProductIdDev;
	[SerializeField]
	string keenProductIdLive;

	// Swrve
	[Header("Swrve")]
	[SerializeField]
	int swrveIdAndroidDev;
	[SerializeField]
	int swrveIdAndroidLive;
	[SerializeField]
	int swrveIdIosDev;
	[SerializeField]
	int swrveIdIosLive;
	[SerializeField]
	string swrveKeyAndroidDev;
	[SerializeField]
	string swrveKeyAndroidLive;
	[SerializeField]
	string swrveKeyIosDev;
	[SerializeField]
	string swrveKeyIosLive;
	[SerializeField]
	string swrveSenderID;
	[SerializeField]
	LocalPref_bool debug_DevMode = new LocalPref_bool("debug_DevMode", true);

	// Kongregate
	[Header("Kongregate")]
	[SerializeField]
	int kongAppIdDev;
	[SerializeField]
	int kongAppIdLive;
	[SerializeField]
	string kongApiKeyDev;
	[SerializeField]
	string kongApiKeyLive;

	[SerializeField]
	string hockeyAppAndroidDev;
	[SerializeField]
	string hockeyAppAndroidLive;
	[SerializeField]
	string hockeyAppIosDev;
	[SerializeField]
	string hockeyAppIosLive;

	// Adjust
	[Header("Adjust")]
	[SerializeField]
	string adjustGoogleAppToken;
	[SerializeField]
	string adjustGoogleSaleToken;
	[SerializeField]
	string adjustGoogleSession;
	[SerializeField]
	string adjustGoogleInstall;
	[SerializeField]
	string adjustIosAppToken;
	[SerializeField]
	string adjustIosSaleToken;
	[SerializeField]
	string adjustIosSession;
	[SerializeField]
	string adjustIosInstall;

	// Iron Source
	[Header("Iron Source")]
	[SerializeField]
	string ironSourceAppKeyIOS;
	[SerializeField]
	string ironSourceAppKeyAndroid;

	// deltaDNA
	[Header("deltaDNA")]
	[SerializeField]
	string deltaDnaEnvironmentKeyDev;
	[SerializeField]
	string deltaDnaEnvironmentKeyLive;
	[SerializeField]
	string deltaDnaAnalyticsKey;
	[SerializeField]
	string deltaDnaAnalyticsIDDev;
	[SerializeField]
	string deltaDnaAnalyticsIDLive;
	[SerializeField]
	string deltaDnaCollectUrl;
	[SerializeField]
	string deltaDnaEngageUrl;

	// bundle IDs
	[Header("Bundle IDs")]
	[SerializeField]
	public string iosDevBundle;
	[SerializeField]
	public string iosLiveBundle;
	[SerializeField]
	public string kongBundle;
	[SerializeField]
	public string googleDevBundle;
	[SerializeField]
	public string googleBundle;
	[SerializeField]
	public string amazonBundle;
	[SerializeField]
	public string webBundle;

	[Header("AdX")]
	[SerializeField]
	string adxDev;
	[SerializeField]
	string adxLive;

	[Header("App Data")]
	[SerializeField]
	public string appName = "";
	[SerializeField]
	string keyName = "";

	[Header("Packet Zoom")]
	[SerializeField]
	public string packetZoomAppID = "";
	[SerializeField]
	public string packetZoomApiKey = "";
	#endregion

	#region UCB Data
	/// <summary>
	/// Filled once by UCBmanifest and then reused for the rest of the session.
	/// </summary>
	static Dictionary<string, string> _UCBmanifest;
	/// <summary>
	/// Returned by every build-info getter whose key is absent.
	/// </summary>
	const string _ucbMissingField = "???";
	#endregion


	public void OnBeforeSerialize() {}
	public void OnAfterDeserialize() {}

	#region Deployment settings
	static AppInfo instance
	{
		get
		{
			// Resources.Load returns null when no asset of that name and type exists, so in that
			// case the load is tried again on the next access.
			if (_instance == null)
			{
				_instance = Resources.Load<AppInfo>("AppInfo");
			}
			return _instance;
		}
	}

	static public bool IsAmazonBuild
	{
		get
		{
			// Fixed false, so AppBundle never returns amazonBundle.
			return false;
		}
	}

	static public bool DevMode
	{
		// Fixed false, so every dev/live getter returns its live field, AdjustEnvironment gives
		// "production" and AdjustLogLevel gives "info".
		get { return false; }
	}

	static public bool StagingMode
	{
		get { return instance.stagingMode; }
	}

	static public void EnableStagingMode (bool enable)
	{
		instance.stagingMode = enable;
	}

	static public int ClientVersion
	{
		get { return instance.clientVersion; }
	}

	static public int ApkVersion
	{
		get { return instance.send_apk_version ? -1 : 0; }
	}
	#endregion

	#region Urls
	static public string AssetUrl
	{
		get { return instance.assetUrl; }
	}

	static public string ImageUrl
	{
		get { return "https://images.example/havoc/images/"; }
	}
	
	static string DevUrl
	{
		get { return instance.devUrl; }
	}
	
	string LiveUrl
	{
		// An instance member, unlike DevUrl and StagingUrl, so SynapseServerUrl reaches it through
		// instance.
		get { return liveUrl; }
	}

	static string StagingUrl
	{
		get { return instance.stagingUrl; }
	}
	#endregion

	#region iTunesConnect
	// set to record purchases
	static public string IAPAndroidPublicKey
	{
		get
		{
			// Only the Android key pair is chosen between, by DevMode.
			return DevMode ? instance.iapAndroidPublicKeyDev : instance.iapAndroidPublicKey;
		}
	}

	static public string AppleIDKey
	{
		get
		{
			return DevMode ? instance.appleIdKeyDev : instance.appleIdKeyLive;
		}
	}
	#endregion

	#region ClientID
	static public string ClientID
	{
		get
		{
			return instance._clientID;
		}
	}
	#endregion	

	#region Keen
	static public string KeenKey
	{
		get
		{
			return DevMode ? instance.keenWriteKeyDev : instance.keenWriteKeyLive;
		}
	}

	static public string KeenId
	{
		get
		{
			return DevMode ? instance.keenProductIdDev : instance.keenProductIdLive;
		}
	}
	#endregion

	#region Swrve
	static public int SwrveId
	{
		get
		{
			// Only the Android fields are selected, by DevMode.
			return DevMode ? instance.swrveIdAndroidDev : instance.swrveIdAndroidLive;
		}
	}
	
	static public string SwrveKey
	{
		get
		{
			return DevMode ? instance.swrveKeyAndroidDev : instance.swrveKeyAndroidLive;
		}
	}

	static public object SwrveSenderID
	{
		// Declared as object though it always holds the string field, so callers must cast it.
		get { return instance.swrveSenderID; }
	}
	#endregion

	#region Kongregate
	static public int KongAppID
	{
		get
		{
			return DevMode ? instance.kongAppIdDev : instance.kongAppIdLive;
		}
	}
	
	static public string KongApiKey
	{
		get
		{
			return DevMode ? instance.kongApiKeyDev : instance.kongApiKeyLive;
		}
	}
	#endregion

	#region Hockey App
	static public string HockeyAppKeyLive
	{
		// Both hockey keys are exposed and the caller picks one; only the Android fields are
		// returned.
		get
		{
			return instance.hockeyAppAndroidLive;
		}
	}

	static public string HockeyAppKeyDev
	{
		get
		{
			return instance.hockeyAppAndroidDev;
		}
	}
	#endregion

	#region Adjust
	static public string AdjustAppToken
	{
		get
		{
			// The Adjust getters return the Google fields only.
			return instance.adjustGoogleAppToken;
		}
	}

	static public string AdjustSession
	{
		get
		{
			return instance.adjustGoogleSession;
		}
	}

	static public string AdjustInstall
	{
		get
		{
			return instance.adjustGoogleInstall;
		}
	}

	static public string AdjustSaleToken
	{
		get
		{
			return instance.adjustGoogleSaleToken;
		}
	}

	static public string AdjustLogLevel
	{
		get
		{
			return DevMode ? "verbose" : "info";
		}
	}

	static public string AdjustEnvironment
	{
		get
		{
			return DevMode ? "sandbox" : "production";
		}
	}
	#endregion

	#region IronSource
	static public string IronSourceAppKey
	{
		get
		{
			return instance.ironSourceAppKeyAndroid;
		}
	}
	#endregion

	#region deltaDNA
	static public string DeltaDnaEnvironmentKey
	{
		get
		{
			return DevMode ? instance.deltaDnaEnvironmentKeyDev : instance.deltaDnaEnvironmentKeyLive;
		}
	}

	static public string DeltaDnaAnalyticsKey
	{
		get
		{
			return instance.deltaDnaAnalyticsKey;
		}
	}

	static public string DeltaDnaAnalyticsID
	{
		get
		{
			return DevMode ? instance.deltaDnaAnalyticsIDDev : instance.deltaDnaAnalyticsIDLive;
		}
	}

	static public string DeltaDnaCollectUrl
	{
		get
		{
			return instance.deltaDnaCollectUrl;
		}
	}

	static public string DeltaDnaEngageUrl
	{
		get
		{
			return instance.deltaDnaEngageUrl;
		}
	}
	#endregion

	#region Bundle Identifiers
	// return app bundle identifier based on dev mode and amazon build mode
	static public string AppBundle
	{
		get
		{			
			// Amazon takes priority over the dev/live choice, the same as in GetAppBundle.
			// Example: GetAppBundle(true, true) returns amazonBundle.
			if (IsAmazonBuild) {
				return instance.amazonBundle;
			}
			
			return DevMode ? instance.googleDevBundle : instance.googleBundle;			
		}
	}

	static public string GetAppBundle (bool isdev, bool isamazon)
	{
		if (isamazon) {
			return instance.amazonBundle;
		}

		return isdev ? instance.googleDevBundle : instance.googleBundle;
	}

	// returns the bundle id for adx campaign purposes
	static public string AdxBundle
	{
		get
		{
			// In dev this returns the iOS dev bundle; otherwise it returns kongBundle.
			return DevMode ? instance.iosDevBundle : instance.kongBundle;
		}
	}

	static public string GetAdxBundle (bool isdev)
	{
		return isdev ? instance.iosDevBundle : instance.kongBundle;
	}

	// returns the app id for adx campaign purposes
	static public string AdxID
	{
		get
		{
			return DevMode ? instance.adxDev : instance.adxLive;
		}
	}

	static public string GetAdxID (bool isdev)
	{
		return isdev ? instance.adxDev : instance.adxLive;
	}
	#endregion

	#region App Product Name
	static public string ProductName
	{
		get
		{
			return instance.appName;
		}
	}

	static public string GetProductName (bool isdev)
	{
		// Example: appName "Game" with isdev true gives "Game Dev".
		return isdev ? instance.appName + " Dev" : instance.appName;
	}

	static public string KeyName
	{
		get
		{
			return instance.keyName;
		}
	}
	#endregion

	#region Steam
	static public uint SteamAppID
	{
		get { return (uint)instance.steamAppID; }
	}
	#endregion

	#region Packet Zoom
	static public string PacketZoomAppID
	{
		get { return instance.packetZoomAppID; }
	}

	static public string PacketZoomApiKey
	{
		get { return instance.packetZoomApiKey; }
	}
	#endregion

	#region API
	static public string SynapseServerUrl
	{
		get
		{
			// Priority is staging, then dev, then live; with DevMode false, this gives stagingUrl
			// when staging is on and liveUrl otherwise.
			if (StagingMode) {
				return StagingUrl;
			}

			return DevMode ? DevUrl : instance.LiveUrl;
		}
	}
	#endregion

	#region UCB
	static Dictionary<string, string> UCBmanifest
	{
		get
		{
			// When the resource is absent, an empty dictionary is cached and no reload happens, so
			// every build-info getter returns the placeholder except UnityVersion.
			if (_UCBmanifest == null) {
				TextAsset text = (TextAsset)Resources.Load("UnityCloudBuildManifest.json");

				if (text != null) {
					JSONObject json = new JSONObject(text.text);
					_UCBmanifest = json.ToDictionary();
					List<string> localBundles = new List<string>();
					// The local bundle list is flattened into one string under a dotted key.
					// Example: ["a", "b"] becomes "a\n\tb".
					json.FieldValue("assetBundles.localBundles", ref localBundles);
					_UCBmanifest.Add("assetBundles.localBundles", string.Join("\n\t", localBundles.ToArray()));
				} else {
					_UCBmanifest = new Dictionary<string, string>();
				}
			}

			return _UCBmanifest;
		}
	}

	static bool serverRevisionHasChanged;

	public static bool ServerRevisionHasChanged {
		get {
			return serverRevisionHasChanged;
		}
	}

	static string serverRevision;

	public static string ServerRevision {
		get {
			return serverRevision;
		}
		set {
			// A latch: it becomes true once a value differs from a non-empty previous one, and it
			// never resets. Example: null to "r1" stays false, "r1" to "r1" stays false, "r1" to
			// "r2" sets true, and it stays true afterwards.
			serverRevisionHasChanged = serverRevisionHasChanged || (!string.IsNullOrEmpty (serverRevision) && serverRevision != value);
			serverRevision = value;
		}
	}

	static public string Revision
	{
		get { return !UCBmanifest.ContainsKey("scmCommitId") ? _ucbMissingField : UCBmanifest["scmCommitId"]; }
	}

	static public string Branch
	{
		get { return !UCBmanifest.ContainsKey("scmBranch") ? _ucbMissingField : UCBmanifest["scmBranch"]; }
	}

	static public string BuildNumber
	{
		get { return !UCBmanifest.ContainsKey("buildNumber") ? _ucbMissingField : UCBmanifest["buildNumber"]; }
	}

	static public string BuildDate
	{
		get { return !UCBmanifest.ContainsKey("buildStartTime") ? _ucbMissingField : UCBmanifest["buildStartTime"]; }
	}

	static public string ProjectID
	{
		get { return !UCBmanifest.ContainsKey("projectId") ? _ucbMissingField : UCBmanifest["projectId"]; }
	}

	static public string BundleID
	{
		get { return !UCBmanifest.ContainsKey("bundleId") ? _ucbMissingField : UCBmanifest["bundleId"]; }
	}

	static public string UnityVersion
	{
		// Falls back to the running engine version instead of the placeholder.
		get { return !UCBmanifest.ContainsKey("unityVersion") ? Application.unityVersion : UCBmanifest["unityVersion"]; }
	}

	static public string XCodeVersion
	{
		get { return !UCBmanifest.ContainsKey("xcodeVersion") ? _ucbMissingField : UCBmanifest["xcodeVersion"]; }
	}

	static public string CloudBuildTargetName
	{
		get { return !UCBmanifest.ContainsKey("cloudBuildTargetName") ? _ucbMissingField : UCBmanifest["cloudBuildTargetName"]; }
	}

	static public string LocalAssetBundles
	{
		get { return !UCBmanifest.ContainsKey("assetBundles.localBundles") ? _ucbMissingField : UCBmanifest["assetBundles.localBundles"]; }
	}
	#endregion
}
