/*
 * Holds the result of an energy refill purchase: refreshed user data, the maximum energy and the
 * WarBondEnergyCost value, all read from the reply JSON.
 */
using DorvaDex.Data;

public class BuyRefillResponse : GameServiceResponse
{
    public ServiceUserData		UserData		{ get; set; }
    public int					MaxEnergy		{ get; set; }
	public int					WarBondEnergyCost  	{ get; set; }

    public BuyRefillResponse() : base()
	{
		UserData = new ServiceUserData();
	}

    public BuyRefillResponse(JSONObject json) : base(json)
    {
        // Falls back to empty user data, so UserData is set even when the reply has no user_data
        // key.
        if (json.HasField("user_data"))
        {
            UserData = new ServiceUserData(json.GetField("user_data"));
        }
        else
        {
            UserData = new ServiceUserData();
        }
		MaxEnergy = json.ToJSONInt("max_energy");
		WarBondEnergyCost = json.ToJSONInt("wb_energy_cost");
    }

}
