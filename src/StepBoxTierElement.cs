/*
 * Draws one step-box tier as a swipe element: tier number, description, capped reward list and
 * premium cost. UpdateElement stores the tier, and CompareTierPosition and OnTapped read it, so it
 * must run first. The same component fills grid cells, the main popup's current tier and the
 * details popup, and each widget is optional so every prefab layout can leave out parts.
 */
using DorvaDex;
using DorvaDex.Data;
using UnityEngine;

public class StepBoxTierElement : SwipeElement
{
	[SerializeField] private tk2dTextMesh TierLabel;
	[SerializeField] private tk2dTextMesh MessageLabel;
	[SerializeField] private GameObject MessageGroup;
	[SerializeField] private GameObject MessageShadowGroup;
	[SerializeField] private SuperSlideGrid Rewards;
	/// <summary>
	/// A value of zero or less disables the cap.
	/// </summary>
	[SerializeField] private int ItemEntryCap = -1;
	[SerializeField] private CenterIconLabel Cost;
	[SerializeField] private tk2dBaseSprite Background;
	[SerializeField] private GameObject Arrow;
	[SerializeField] private GameObject Shadow;
	[SerializeField, ResourcePath] private string TierDetailsPopup;

	[SerializeField] private string SelectedSprite;
	[SerializeField] private string UnselectedSprite;

	public ServiceStepBoxTierData tierData { get; private set; }

	public override void UpdateElement(int index, DataObject data)
	{
		base.UpdateElement(index, data);

		tierData = data as ServiceStepBoxTierData;

		var rewards = ServiceGenericRewardData.GetRewards(tierData);

		if (ItemEntryCap > 0)
		{
			if (rewards.Count > ItemEntryCap)
			{
				// Keeps cap minus one rewards and adds an "and more" entry, so the list ends at
				// exactly the cap. With a cap of 4 and 6 rewards, RemoveRange(3, 3) leaves 3 and
				// the marker makes 4; a list of exactly 4 is left unchanged.
				rewards.RemoveRange(ItemEntryCap - 1, rewards.Count - ItemEntryCap + 1);
				var andMore = new ServiceGenericRewardData();
				andMore.AndMore = true;
				rewards.Add(andMore);
			}
		}
		
		if (TierLabel)
		{
			TierLabel.text = AbstractManagers.Localization.FormatLookup("CLIENT_FMT_TIER_num", tierData.ID);
		}
		
		if (MessageLabel)
		{
			MessageLabel.localizationKey = tierData.Desc;
		}

		if (MessageGroup)
		{
			// The description box and its shadow are shown only when the tier has a description.
			MessageGroup.SetActive(!string.IsNullOrEmpty(tierData.Desc));
		}

		if (MessageShadowGroup)
		{
			MessageShadowGroup.SetActive(!string.IsNullOrEmpty(tierData.Desc));
		}

		if (Rewards)
		{
			// The grid takes DataObject items, so the reward list is converted entry by entry.
			Rewards.RefreshData(rewards.ConvertAll(input => input as DataObject));
		}

		if (Cost)
		{
			Cost.Text = tierData.HCCost.ToString();
		}
	}

	public void CompareTierPosition(int currentTier, int maxTier)
	{
		if (Background)
		{
			// At current tier 3 of 5, tier 3 gets the selected sprite and tiers 1 and 2 get a
			// shadow. Every tier except 5 shows an arrow, so the last tier never points onward.
			Background.SetSprite((tierData.ID != currentTier) ? UnselectedSprite : SelectedSprite);
		}
		
		if (Shadow)
		{
			Shadow.SetActive(tierData.ID < currentTier);
		}
		
		if (Arrow)
		{
			Arrow.SetActive(tierData.ID < maxTier);
		}
	}
	
	public override void OnTapped()
	{
		var popup = Managers.Popup.LoadPopup(TierDetailsPopup);
		if (popup)
		{
			var tier = popup.GetComponent<StepBoxTierElement>();
			if (tier)
			{
				// The details popup holds another element of this type, filled with the same tier.
				tier.UpdateElement(0, tierData);
			}
				
		}
	}
}
