/*
 * Asks whether to use the game profile linked to the player's platform account. Yes and No close
 * the popup and hand the answer to the login.
 */
using UnityEngine;

public class ProfileSyncPopup : Popup
{
	public string PlatformLink { get; private set; }

	public void ShowAccountSync(APIResponse response)
	{
		PlatformLink = response.userAccountData.PlatformLink;
		OpenPopup();
	}

	public void YesTapped()
	{
		ClosePopup();
		Managers.Authentication.OnConfirmYes();
	}

	public void NoTapped()
	{
		ClosePopup();
		Managers.Authentication.OnConfirmNo();
	}
}
