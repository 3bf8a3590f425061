/*
 * Collects the store packs from the reply's store_packs array, skipping entries that test false.
 * With no store_packs key the list is empty; the parameterless constructor leaves it unset.
 */
using System.Collections.Generic;
using DorvaDex.Data;

public class GetStoreDataResponse : GameServiceResponse
{
	public List<ServiceStorePackData> StorePacks { get; set; }
	
	public GetStoreDataResponse () : base()
	{

	}
	
	public GetStoreDataResponse (JSONObject json) : base(json)
	{
		StorePacks = new List<ServiceStorePackData>();
		if (json.HasField("store_packs"))
		{
			foreach (JSONObject storePackWrapper in json.GetField("store_packs").list)
			{
				if (storePackWrapper)
				{
					StorePacks.Add(new ServiceStorePackData(storePackWrapper));
				}
			}
		}
	}
}
