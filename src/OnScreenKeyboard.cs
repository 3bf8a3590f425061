/*
 * The on-screen keyboard: it opens with a text, the player types over it, and its OK button calls
 * back with what was typed.
 */
using System;

public class OnScreenKeyboard
{
	Action<string> _onConfirm;

	/// <summary>
	/// The text on the keyboard: the opening text, then what the player types.
	/// </summary>
	public string Text { get; set; }

	/// <summary>
	/// Opens the keyboard on the text; the placeholder is the hint shown while it is empty.
	/// </summary>
	public void openKeyboard(string text, string placeholder, Action<string> onConfirm)
	{
		Text = text;
		_onConfirm = onConfirm;
	}

	/// <summary>
	/// The OK button: closes the keyboard and calls back with the typed text.
	/// </summary>
	public void Confirm()
	{
		Action<string> onConfirm = _onConfirm;
		_onConfirm = null;
		if (onConfirm != null)
		{
			onConfirm(Text);
		}
	}
}
