/*
 * Makes, opens and closes the game's popups.
 */
using UnityEngine;

public class PopupManager : AbstractManager
{
	public override void PreInit()
	{
	}

	public override void Startup()
	{
		_status = TManagerStatus.Started;
	}

	public override void Shutdown()
	{
		_status = TManagerStatus.Shutdown;
	}
}
