/*
 * The account part of a reply: the credentials of a new user, a forced new password, the platform
 * profile that could be synced, the staging switch and the player's tutorial and mission files.
 * The texts are never null.
 */
using DorvaDex.Data;

public class ServiceUserAccountData : ServiceData
{
	public ServiceUserAccountData(JSONObject json) : base(json)
	{
		NewUser = json.ToJSONString("new_user");
		NewPassword = json.ToJSONString("new_password");
		ForceNewPassword = json.ToJSONString("force_new_password");
		PlatformLink = json.ToJSONString("platform_link");
		UseStaging = json.ToJSONBool("use_staging");
		TutorialFile = json.ToJSONString("tutorial_file");
		MissionFile = json.ToJSONString("mission_file");
	}

	public string NewUser { get; set; }
	public string NewPassword { get; private set; }
	public string ForceNewPassword { get; private set; }
	public string PlatformLink { get; private set; }
	public bool UseStaging { get; private set; }
	public string TutorialFile { get; private set; }
	public string MissionFile { get; private set; }
}
