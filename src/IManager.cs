/*
 * What AbstractManagers drives on every manager: its status, the start-up and shutdown calls and the
 * two hooks every server reply and save pass through.
 */
public interface IManager
{
	TManagerStatus Status { get; }

	void PreInit();
	void Startup();
	void Shutdown();
	void OnAPIResponse(JSONObject json);
	void AppendSaveData(JSONObject saveData);
}
