/*
 * The items the game knows (the reply field items) and how many of each the player owns (the reply
 * field user_items), as the server last sent them.
 */
using System.Collections.Generic;
using DorvaDex.Data;

public class InventoryManager : BasicManager
{
	private List<ServiceItemData> _items = new List<ServiceItemData>();
	private List<ServiceUserItemData> _userItems = new List<ServiceUserItemData>();

	public override void OnAPIResponse(JSONObject json)
	{
		if (json.HasField("items"))
		{
			_items = json.ToJSONList<ServiceItemData>("items");
		}
		if (json.HasField("user_items"))
		{
			_userItems = json.ToJSONList<ServiceUserItemData>("user_items");
		}
	}

	/// <summary>
	/// The item of that id; null when the game has none.
	/// </summary>
	public ServiceItemData GetItem(int itemID)
	{
		return _items.Find(item => item.ItemID == itemID);
	}

	/// <summary>
	/// How many of the item the player owns; 0 when none.
	/// </summary>
	public int GetNumItem(int itemID)
	{
		ServiceUserItemData owned = _userItems.Find(item => item.ItemID == itemID);
		return owned == null ? 0 : owned.Quantity;
	}
}
