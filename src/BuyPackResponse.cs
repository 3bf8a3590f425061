/*
 * Carries a pack purchase result, parsed entirely by BuyResponse's constructor.
 */
using DorvaDex.Data;

public class BuyPackResponse : BuyResponse
{
	public BuyPackResponse () : base()
	{

	}

	public BuyPackResponse (JSONObject json) : base(json)
	{

	}
}
