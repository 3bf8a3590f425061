/*
 * Reads the purchase identifier list from the reply's identifiers key into the public Identifiers
 * field.
 */
using System.Collections.Generic;
using DorvaDex.Data;

public class GetPurchaseIdentifiersResponse : GameServiceResponse
{
	public List<ServicePurchaseIdentifierData> Identifiers;

	public GetPurchaseIdentifiersResponse () : base()
	{
	}

	public GetPurchaseIdentifiersResponse (JSONObject json) : base(json)
	{
		Identifiers = json.ToJSONList<ServicePurchaseIdentifierData>("identifiers");
	}
}
