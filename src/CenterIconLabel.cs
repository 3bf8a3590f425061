/*
 * A label with an icon beside it: Refresh sets the text and, when one is named, the icon; Text
 * sets the text alone.
 */
using UnityEngine;

public class CenterIconLabel : MonoBehaviour
{
	public tk2dTextMesh label;
	public tk2dSprite icon;

	public string Text
	{
		set { label.text = value; }
	}

	public void Refresh(string text, string iconName, int bundle, TSprite type)
	{
		label.text = text;
		if (!string.IsNullOrEmpty(iconName))
		{
			Managers.Sprite.SwapSprite(icon, type, iconName, bundle);
		}
	}
}
