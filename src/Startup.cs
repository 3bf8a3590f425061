/*
 * The scene the game should be in now: the Home screen once the managers are ready; until then the
 * current scene stays, as it is the one bringing them up.
 */
public static class Startup
{
	public static void LoadAppropriateScene()
	{
		if (DorvaDex.AbstractManagers.IsReady)
		{
			Managers.ScreenMgr.NavigateTo(TScreen.Home, false);
		}
	}
}
