/*
 * Signs the player in through Steam where the Steam client runs. It does not run here, so the
 * manager starts uninitialised and the login goes on without it.
 */
public class SteamManager : BasicManager
{
	public bool Initialized { get; private set; }
	public bool HasReceivedAuth { get; private set; }

}
