/*
 * Holds a verified purchase as read from the reply. Amount, currency, product, quantity and
 * purchase type are kept as strings with fallback defaults, and hard, soft and soft2 are read as
 * integers from quantity, sc and sc2.
 */
using DorvaDex.Data;

public class VerifyPurchaseResponse : APIResponse
{
	public string gross_amount { get; set; }
	public string currency_code { get; set; }
	public string product_id { get; set; }
	public string quantity_purchased { get; set; }
	public string transaction_id { get; set; }
	public string purchaseType { get; set; }
	public int hard { get; set; }
	public int soft { get; set; }
	public int soft2 { get; set; }

	public VerifyPurchaseResponse () : base()
	{
	}

	public VerifyPurchaseResponse (JSONObject json) : base(json)
	{
		gross_amount =  json.ToJSONString("expected_gross", "0");
		currency_code = json.ToJSONString("currency_type", "USD");
		product_id = json.ToJSONString("product_id", "com.sollenex.mobile.tyrant.t1");
		quantity_purchased = json.ToJSONString("quantity", "0");
		purchaseType = json.ToJSONString("purchase_type", "???");
		// hard reads the same quantity key as quantity_purchased, but as an integer.
		hard = json.ToJSONInt("quantity");
		soft = json.ToJSONInt("sc");
		soft2 = json.ToJSONInt("sc2");

		// transaction_id comes from the receipt JSON's baseString and stays null when receipt_json
		// is absent.
		if (json.HasField("receipt_json"))
		{
			JSONObject receipt_data = json.GetField("receipt_json");
			transaction_id = receipt_data.baseString;
		}
	}
}
