/*
 * Base of the managers that talk to the game's server: PreInit gives each one its own service,
 * pointed at the server URL of the settings, and every change of the login's credentials reaches
 * it, so its later calls carry the new ones.
 */
using DorvaDex;

public abstract class GameManager : BasicManager
{
	protected TyrantMobileService _service;

	public override void PreInit()
	{
		_service = new TyrantMobileService(AppInfo.SynapseServerUrl, AbstractManagers.UserID, AbstractManagers.Password);
		Messenger.AddListener("CREDENTIALS_UPDATED", OnCredentialsUpdated);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener("CREDENTIALS_UPDATED", OnCredentialsUpdated);
	}

	void OnCredentialsUpdated()
	{
		_service.SetCredentials(AbstractManagers.UserID, AbstractManagers.Password);
	}
}
