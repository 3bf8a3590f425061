using UnityEngine;
using DorvaDex.Data;

public abstract class AbstractManager : MonoBehaviour, IManager
{
	/// <summary>
	/// Subclasses set this. Startup polls it until Started, and shutdown waits until it leaves
	/// Started.
	/// </summary>
	protected TManagerStatus _status;
	public TManagerStatus Status { get { return _status; } }
	
	public abstract void PreInit();
	public abstract void Startup();
	public virtual void OnAPIResponse( JSONObject json ) { }
	public virtual void AppendSaveData( JSONObject saveData ) { }
	public abstract void Shutdown();
}
