/*
 * Popup that toggles the player's group-cards setting, playing a sound, showing a notice and
 * updating an indicator sprite to match.
 */
using UnityEngine;


public class SettingsPopup : Popup
{
	[SerializeField]
	tk2dBaseSprite cardDisplayButton;

	[SerializeField]
	private AudioClip DeactivateSettingSFX;

	[SerializeField]
	private AudioClip ActivateSettingSFX;


	public void Start() {
		base.Start();
		Refresh();
	}

	public void SettingsTapped()
	{


		Refresh();
	}


	public override void OpenPopup()
	{
		base.OpenPopup ();
		Refresh ();
	}

	void Refresh() {
		// The indicator sprite is named indicator_green when the setting is on and indicator_grey
		// when off.
		string spriteName = "indicator_" + (Managers.Player.GroupCardsSetting ? "green" : "grey" );
		cardDisplayButton.spriteId = cardDisplayButton.GetSpriteIdByName(spriteName);

	}

	public void ToggleCardDisplay() {

		// Flip first so the sound, indicator and notice all reflect the new value.
		Managers.Player.GroupCardsSetting = !Managers.Player.GroupCardsSetting;
		Managers.Audio.PlaySound(Managers.Player.GroupCardsSetting ? ActivateSettingSFX : DeactivateSettingSFX);


		Refresh();
		Managers.ScreenMgr.Notify(Managers.Player.GroupCardsSetting ? LocalizationKeys.CLIENT_GROUP_CARDS_ENABLED : LocalizationKeys.CLIENT_GROUP_CARDS_DISABLED);
	}

	public override void ClosePopup() {
		base.ClosePopup();
		Managers.Audio.PlaySound(CloseTappedSound);

	}



}
