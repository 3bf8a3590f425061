using UnityEngine;
using UnityEngine.Serialization;
using System.Collections.Generic;
using DorvaDex.Data;
using DorvaDex.MilaNex;
using System.Text;

public class AppInfo : ScriptableObject 
{
	public static bool IsAmazonBuild { get { return false; } }
	private static AppInfo _instance = null;
	/// <summary>
	/// Loaded lazily from the Resources asset "AppInfo". If that asset is absent the field stays
	/// null, the load is retried on every access and the static accessors throw.
	/// </summary>
	private static AppInfo instance
	{
		get
		{
			if( _instance == null )
			{
				_instance = Resources.Load<AppInfo>("AppInfo");
			}
			return _instance;
		}
	}
	
	[SerializeField] int steamAppID = 480;
	[SerializeField]
	LocalPref_bool debug_DevMode = new LocalPref_bool( "debug_DevMode", true );
	/// <summary>
	/// Always false, so every DevMode ? dev : live selector below returns the live field, and the
	/// log level and environment read "info" and "production".
	/// </summary>
	public static bool DevMode { get { return false; } }
	
	bool stagingMode;
	/// <summary>
	/// stagingMode is not serialized. It exists only at run time and is set through
	/// EnableStagingMode.
	/// </summary>
	public static bool StagingMode { get { return instance.stagingMode; } }
	public static void EnableStagingMode(bool enable) { instance.stagingMode = enable; }

	[SerializeField]
	[FormerlySerializedAs("client_version")]
	int clientVersion;
	public static int ClientVersion { get { return instance.clientVersion; } }

	[SerializeField] bool send_apk_version;
	/// <summary>
	/// Returns -1 when send_apk_version is set, otherwise 0.
	/// </summary>
	public static int ApkVersion { get { return instance.send_apk_version ? -1 : 0; } }

	[SerializeField] private string assetUrl;
	public static string AssetUrl { get { return instance.assetUrl; } }
	public static string ImageUrl { get { return "https://cdn.example/images/"; } }

	[SerializeField] private string devUrl;
	private static string DevUrl { get { return instance.devUrl; } }
	[SerializeField] private string liveUrl;
	private string LiveUrl { get { return liveUrl; } }
	[SerializeField] private string stagingUrl;
	private static string StagingUrl { get { return instance.stagingUrl; } }

	[SerializeField] private string iapAndroidPublicKeyDev;
	[SerializeField] private string iapAndroidPublicKey;
	public static string IAPAndroidPublicKey { get { return DevMode ? instance.iapAndroidPublicKeyDev : instance.iapAndroidPublicKey; } }

	[SerializeField] private string appleIdKeyDev;
	[SerializeField] private string appleIdKeyLive;
	public static string AppleIDKey { get { return DevMode ? instance.appleIdKeyDev : instance.appleIdKeyLive; } }

	[SerializeField] string _clientID;
	public static string ClientID { get { return instance._clientID; } }

	[SerializeField] private string keenWriteKeyDev;
	[SerializeField] private string keenWriteKeyLive;
	public static string KeenKey { get { return DevMode ? instance.keenWriteKeyDev : instance.keenWriteKeyLive; } }
	[SerializeField] private string keenProductIdDev;
	[SerializeField] private string keenProductIdLive;
	public static string KeenId { get { return DevMode ? instance.keenProductIdDev : instance.keenProductIdLive; } }

	[SerializeField] private int swrveIdAndroidDev;
	[SerializeField] private int swrveIdAndroidLive;
	public static int SwrveId { get { return DevMode ? instance.swrveIdAndroidDev : instance.swrveIdAndroidLive; } }
	[SerializeField] private string swrveKeyAndroidDev;
	[SerializeField] private string swrveKeyAndroidLive;
	public static string SwrveKey { get { return DevMode ? instance.swrveKeyAndroidDev : instance.swrveKeyAndroidLive; } }
	[SerializeField] private int swrveIdIosDev;
	[SerializeField] private int swrveIdIosLive;
	[SerializeField] private string swrveKeyIosDev;
	[SerializeField] private string swrveKeyIosLive;
	[SerializeField] private string swrveSenderID;
	public static object SwrveSenderID { get { return instance.swrveSenderID; } }

	[SerializeField] private int kongAppIdDev;
	[SerializeField] private int kongAppIdLive;
	public static int KongAppID { get { return DevMode ? instance.kongAppIdDev : instance.kongAppIdLive; } }
	[SerializeField] private string kongApiKeyDev;
	[SerializeField] private string kongApiKeyLive;
	public static string KongApiKey { get { return DevMode ? instance.kongApiKeyDev : instance.kongApiKeyLive; } }

	[SerializeField] private string hockeyAppAndroidDev;
	[SerializeField] private string hockeyAppAndroidLive;
	public static string HockeyAppKeyLive { get { return instance.hockeyAppAndroidLive; } }
	public static string HockeyAppKeyDev { get { return instance.hockeyAppAndroidDev; } }
	
	[SerializeField] private string hockeyAppIosDev;
	[SerializeField] private string hockeyAppIosLive;

	[SerializeField] private string adjustGoogleAppToken;
	[SerializeField] private string adjustGoogleSaleToken;
	[SerializeField] private string adjustGoogleSession;
	[SerializeField] private string adjustGoogleInstall;
	public static string AdjustAppToken { get { return instance.adjustGoogleAppToken; } }
	public static string AdjustSession { get { return instance.adjustGoogleSession; } }
	public static string AdjustInstall { get { return instance.adjustGoogleInstall; } }
	public static string AdjustSaleToken { get { return instance.adjustGoogleSaleToken; } }
	public static string AdjustLogLevel { get { return DevMode ? "verbose" : "info"; } }
	public static string AdjustEnvironment { get { return DevMode ? "sandbox" : "production"; } }

	[SerializeField] private string adjustIosAppToken;
	[SerializeField] private string adjustIosSaleToken;
	[SerializeField] private string adjustIosSession;
	[SerializeField] private string adjustIosInstall;

	[SerializeField] public string iosDevBundle;
	[SerializeField] public string iosLiveBundle;
	[SerializeField] public string kongBundle;
	[SerializeField] public string googleDevBundle;
	[SerializeField] public string googleBundle;
	[SerializeField] public string amazonBundle;
	[SerializeField] public string webBundle;
	/// <summary>
	/// The first flag is constant false here, so this returns googleBundle.
	/// </summary>
	public static string AppBundle { get { 
		if ( IsAmazonBuild ) { return instance.amazonBundle; }
		return DevMode ? instance.googleDevBundle : instance.googleBundle;
	} }
	/// <summary>
	/// Same choice as AppBundle, with both flags supplied by the caller.
	/// </summary>
	public static string GetAppBundle(bool isdev, bool isamazon) {
		if ( isamazon ) { return instance.amazonBundle; }
		return isdev ? instance.googleDevBundle : instance.googleBundle;
	}

	[SerializeField] private string adxDev;
	[SerializeField] private string adxLive;
	public static string AdxBundle { get { return DevMode ? instance.iosDevBundle : instance.kongBundle; } }
	public static string GetAdxBundle(bool isdev) { return isdev ? instance.iosDevBundle : instance.kongBundle; }
	public static string AdxID { get { return DevMode ? instance.adxDev : instance.adxLive; } }
	public static string GetAdxID(bool isdev) { return isdev ? instance.adxDev : instance.adxLive; }

	[SerializeField] public string appName = "";
	public static string ProductName { get { return instance.appName; } }
	/// <summary>
	/// The dev product name is the same name with " Dev" appended.
	/// </summary>
	public static string GetProductName(bool isdev) { return isdev ? instance.appName + " Dev" : instance.appName; }
	[SerializeField] private string keyName = "";
	public static string KeyName { get { return instance.keyName; } }
	/// <summary>
	/// Cast from int, so a negative value wraps to a large uint.
	/// </summary>
	public static uint SteamAppID { get { return (uint)instance.steamAppID; } }

	[SerializeField] public string packetZoomAppID = "";
	public static string PacketZoomAppID { get { return instance.packetZoomAppID; } }

	[SerializeField] public string packetZoomApiKey = "";
	public static string PacketZoomApiKey { get { return instance.packetZoomApiKey; } }

	/// <summary>
	/// Staging wins over DevMode, which wins over the live address.
	/// </summary>
	public static string SynapseServerUrl { get {
		if ( AppInfo.StagingMode ) { return StagingUrl; }
		if ( DevMode ) { return DevUrl; }
		return instance.LiveUrl;
	} }

	static Dictionary<string, string> _UCBmanifest;
	/// <summary>
	/// Read once and cached. Without the manifest asset the cache is an empty dictionary, so each
	/// getter below returns "???", except UnityVersion, which falls back to the running engine's
	/// version.
	/// </summary>
	static Dictionary<string, string> UCBmanifest {
		get {
			if ( _UCBmanifest == null ) {
				var resources = (TextAsset)Resources.Load("UnityCloudBuildManifest.json");
				if (resources != null)
				{
					var v = new JSONObject( resources.text );
					_UCBmanifest = v.ToDictionary();
					var bundles = new List<string>();
					v.FieldValue("assetBundles.localBundles", ref bundles);
					// The local bundle names are joined with a newline and a tab between them.
					_UCBmanifest.Add( "assetBundles.localBundles", string.Join("\n\t", bundles.ToArray()) );
				}
				else
				{
					_UCBmanifest = new Dictionary<string, string>();
				}
				var sb = new StringBuilder();
				foreach (var kvp in _UCBmanifest)
				{
					sb.AppendLine(kvp.Key + ", " + kvp.Value);
				}
			}
			return _UCBmanifest;
		}
	}
	
	/// <summary>
	/// Returned for any manifest key that is absent.
	/// </summary>
	private const string _ucbMissingField = "???";

	static bool serverRevisionHasChanged;
	public static bool ServerRevisionHasChanged { get { return serverRevisionHasChanged; } }
	static string serverRevision;
	public static string ServerRevision {
		get { return serverRevision; }
		set {
			// Latches true once a non-empty stored revision is replaced by a different value, and
			// never resets. Example: null to "a" stays false, "a" to "a" stays false, "a" to "b"
			// sets it.
			serverRevisionHasChanged = serverRevisionHasChanged || ( !string.IsNullOrEmpty(serverRevision) && serverRevision != value );
			serverRevision = value;
		}
	}
	public static string Revision     { get { return (UCBmanifest.ContainsKey("scmCommitId"))     ? UCBmanifest["scmCommitId"]     : _ucbMissingField; } }
	public static string Branch       { get { return (UCBmanifest.ContainsKey("scmBranch"))       ? UCBmanifest["scmBranch"]       : _ucbMissingField; } }
	public static string BuildNumber  { get { return (UCBmanifest.ContainsKey("buildNumber"))     ? UCBmanifest["buildNumber"]     : _ucbMissingField; } }
	public static string BuildDate    { get { return (UCBmanifest.ContainsKey("buildStartTime")) ? UCBmanifest["buildStartTime"] : _ucbMissingField; } }
	public static string ProjectID    { get { return (UCBmanifest.ContainsKey("projectId"))      ? UCBmanifest["projectId"]      : _ucbMissingField; } }
	public static string BundleID     { get { return (UCBmanifest.ContainsKey("bundleId"))       ? UCBmanifest["bundleId"]       : _ucbMissingField; } }
	public static string UnityVersion { get { return (UCBmanifest.ContainsKey("unityVersion"))   ? UCBmanifest["unityVersion"]   : Application.unityVersion; } }
	public static string XCodeVersion { get { return (UCBmanifest.ContainsKey("xcodeVersion"))   ? UCBmanifest["xcodeVersion"]   : _ucbMissingField; } }
	public static string CloudBuildTargetName { get { return (UCBmanifest.ContainsKey("cloudBuildTargetName")) ? UCBmanifest["cloudBuildTargetName"] : _ucbMissingField; } }
	public static string LocalAssetBundles { get { return (UCBmanifest.ContainsKey("assetBundles.localBundles")) ? UCBmanifest["assetBundles.localBundles"] : _ucbMissingField; } }

	public void OnBeforeSerialize()
	{
	}

	public void OnAfterDeserialize()
	{
	}
}
