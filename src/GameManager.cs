/*
 * Base of the managers that talk to the game's server: PreInit gives each one its own service,
 * pointed at the server URL of the settings.
 */
using DorvaDex;

public abstract class GameManager : AbstractManager
{
	protected TyrantMobileService _service;

	public override void PreInit()
	{
		_service = new TyrantMobileService(AppInfo.SynapseServerUrl, AbstractManagers.UserID, AbstractManagers.Password);
	}
}
