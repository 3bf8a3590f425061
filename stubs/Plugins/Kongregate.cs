// Stand-in of the Kongregate API plug-in, a sign-in service: no network. The API is ready at once
// and signs the player in as a guest with a token made for this run.
public class KongregateAPI
{
	public class ServicesAPI
	{
		readonly string _token = System.Guid.NewGuid().ToString("N");

		public string GetGameAuthToken()
		{
			return _token;
		}

		public bool IsGuest()
		{
			return true;
		}
	}

	static readonly KongregateAPI _api = new KongregateAPI();

	public ServicesAPI Services { get; } = new ServicesAPI();

	public static KongregateAPI GetAPI()
	{
		return _api;
	}
}
