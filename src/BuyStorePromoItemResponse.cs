/*
 * Store promo item purchase result; all parsing is inherited from BuyResponse.
 */
using DorvaDex.Data;

public class BuyStorePromoItemResponse : BuyResponse
{
	public BuyStorePromoItemResponse () : base()
	{
	}

	public BuyStorePromoItemResponse (JSONObject json) : base(json)
	{
	}
}
