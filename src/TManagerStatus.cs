/// <summary>
/// A manager's place in its lifecycle; a new manager is NotStarted.
/// </summary>
public enum TManagerStatus
{
	NotStarted,
	Started,
	Shutdown
}
