/*
 * Shows what a store item's box can give: its cards and rarity ranges, in a grid.
 */
using DorvaDex.Data;

public class GachaPopup : Popup
{
	public PagedGrid contentsGrid;

	public int ItemID { get; private set; }

	public void OpenPopup(StoreController controller, int itemID, ServiceGachaData box)
	{
		ItemID = itemID;
		contentsGrid.RefreshData(box.Cards);
		base.OpenPopup();
	}
}
