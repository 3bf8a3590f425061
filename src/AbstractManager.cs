/* AbstractManager
 * base class for all manager functionality
 * 
 * all managers must extend from AbstractManager
 * 
 * all managers: PreInit, Startup and Shutdown functions must be defined 
 * */

using UnityEngine;
using DorvaDex.Data;

public abstract class AbstractManager : MonoBehaviour, IManager
{
	/// <summary>
	/// AbstractManagers polls Status until it reads Started during startup, and waits for it to
	/// leave Started during shutdown, so subclasses must update this field.
	/// </summary>
	protected TManagerStatus _status;

	public TManagerStatus Status
	{ get { return _status; } }

	public abstract void PreInit ();
	public abstract void Startup ();
	public abstract void Shutdown ();

	/// <summary>
	/// Empty defaults; AbstractManagers calls both hooks on every manager.
	/// </summary>
	public virtual void OnAPIResponse(JSONObject json) {}
	public virtual void AppendSaveData(JSONObject saveData) {}
}
