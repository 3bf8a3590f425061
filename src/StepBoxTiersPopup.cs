/*
 * Lists every tier of an item's step box in a sliding grid under its help text, scrolls to the
 * current tier and marks each tier as passed, current or last. OpenPopup stores the item, and
 * OnTapInfo needs it to open the drop-rate popup with the item's name, help text and rates.
 */
using DorvaDex; 
using DorvaDex.Data;
using UnityEngine;

public class StepBoxTiersPopup : Popup
{
	[Header("StepBoxTiersPopup")]
	[SerializeField] private tk2dTextMesh TierMessageLabel;
	[SerializeField] private SuperSlideGrid TierGrid;

	[SerializeField, ResourcePath] private string dropRatePopupPath;

	private ServiceStoreItemData storeItem;

	public void OpenPopup(ServiceStoreItemData storeItem)
	{
		this.storeItem = storeItem;
		
		var stepBox = storeItem.StepBoxData;
		TierMessageLabel.localizationKey = stepBox.HelpDescription;
		TierGrid.RefreshData(stepBox.Tiers.ConvertAll(input => input as DataObject));
		TierGrid.ForceUpdate();
		// Tier numbers start at 1 and grid indices at 0, so tier 1 slides to element 0.
		TierGrid.slideToElement(stepBox.CurrentTier - 1, 0.15f, true);
		foreach (var elm in TierGrid.getElements())
		{
			// Only tier elements are marked; any other grid element is skipped.
			if (elm is StepBoxTierElement)
			{
				(elm as StepBoxTierElement).CompareTierPosition(stepBox.CurrentTier, stepBox.MaxTier);
			}
		}
	}
	
	public void OnTapInfo()
	{
		var popup = Managers.Popup.LoadPopup(dropRatePopupPath);
		if (popup)
		{
			var dropRatePopup = popup.GetComponent<DropRatePopup>();
			if (dropRatePopup)
			{
				dropRatePopup.OpenPopup(storeItem.Name, storeItem.StepBoxData.HelpDescription, storeItem.DropRateData);
			}
		}
	}
}
