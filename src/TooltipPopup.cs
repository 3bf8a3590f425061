/*
 * Popup that fills in an icon, a title and a message and then opens itself; TooltipButton supplies
 * the values.
 */
using UnityEngine;
using Tyrant;

public class TooltipPopup : Popup
{
	public tk2dTextMesh nameLabel;
	public tk2dTextMesh label;
	public tk2dSprite icon;

	// The onclick method called from TooltipButton is used to display an Tooltip popUp.
    public void showTooltip(string spriteName, TSprite type, string name, string message, int bundle = 0)
	{
		Managers.Sprite.SwapSprite(icon, type, spriteName, bundle);
		// Name and message are assigned as localization keys rather than as display text.
		label.localizationKey = message;
		nameLabel.localizationKey = name;

		OpenPopup();
	}
}
