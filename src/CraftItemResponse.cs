/*
 * Crafting result; reuses BuyResponse parsing of granted items and maximums.
 */
using DorvaDex.Data;

public class CraftItemResponse : BuyResponse
{
	public CraftItemResponse ():base()
	{
		
	}

	public CraftItemResponse (JSONObject json) : base(json)
	{
	
	}
}
