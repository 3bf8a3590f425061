namespace NativeDialogModes
{
	/// <summary>
	/// These are used to tell our wrapper caller which mode the user is invoking.
	/// </summary>
	public enum eModes : int
	{
		/// <summary>
		/// Integer values are fixed explicitly, so callers can pass the mode as a plain int.
		/// </summary>
		WEBVIEW_DIALOG_MODE 		= 0,
		FAST_APP_SWITCH_SHARE_DIALOG 	= 1
	}
}
