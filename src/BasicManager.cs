/*
 * Base of the managers that need nothing to start: each is Started as soon as its Startup runs.
 */
public abstract class BasicManager : AbstractManager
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
