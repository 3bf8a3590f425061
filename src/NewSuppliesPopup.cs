/*
 * Shows what a reply or a purchase brought: its title, each new card as a card view in CardSlot,
 * the new items in a grid and, when the reply names one, the supplies' prefab from its bundle.
 * The cards and items are null when the reply had none.
 */
using System.Collections.Generic;
using DorvaDex.Data;
using Synapse.Utils;
using UnityEngine;

public class NewSuppliesPopup : Popup
{
	public tk2dTextMesh Title;
	public Transform CardSlot;
	public UICard CardPrefab;
	public PagedGrid ItemsGrid;
	public AssetPrefab Supplies;

	public void OpenPopup(List<ServiceCardData> cards, List<ServiceUserItemData> items, string title, string prefab, int bundle)
	{
		Title.text = title;
		foreach (ServiceCardData card in cards ?? new List<ServiceCardData>())
		{
			AppUtil.CreatePrefab<UICard>(CardSlot, CardPrefab).LoadCard(card);
		}
		ItemsGrid.RefreshData(DataObject.convertDataList<ServiceUserItemData>(items ?? new List<ServiceUserItemData>()));
		if (!string.IsNullOrEmpty(prefab))
		{
			Supplies.LoadAsset(prefab, bundle, string.Empty);
		}
		base.OpenPopup();
	}
}
