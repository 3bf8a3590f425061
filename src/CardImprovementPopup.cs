/*
 * Chooses which card improvement tab to open from the player's unlocked features, and clears the
 * unit held by each tab panel when the popup is disabled.
 */
using UnityEngine;
using Tyrant.Data;

public class CardImprovementPopup : Popup
{
	[SerializeField] private TabButtonCollection tabCollection;
	
	protected override void Start()
	{
		base.Start();
		var upgradeFeatureEnabled = !Managers.Player.IsFeatureLocked("upgrade");
		var fusionFeatureEnabled = !Managers.Player.IsFeatureLocked("fusion");
		var runesFeatureEnabled = !Managers.Player.IsFeatureLocked("runes");
		// With only the upgrade/fuse side or only runes unlocked, that tab is forced open and the
		// tab strip hidden; any other mix, including all three locked, leaves the tabs visible for
		// the player to choose.
		if((upgradeFeatureEnabled || fusionFeatureEnabled) && !runesFeatureEnabled)
		{
			ShowUpgradeFuse();
			this.tabCollection.gameObject.SetActive(false);
		}
		else if(runesFeatureEnabled && !upgradeFeatureEnabled && !fusionFeatureEnabled)
		{
			ShowEmbed();
			this.tabCollection.gameObject.SetActive(false);
		}
		else
		{
			this.tabCollection.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// GetButton can come back empty for a tab that is not present, so each panel is reset only
	/// when its button exists.
	/// </summary>
	public void OnDisable()
	{
		TabButton button = tabCollection.GetButton("embed");
		if(button)
		{
			button.tabPanel.GetComponent<RuneEmbedPanel>().SetUnitTo(null);
		}

		button = tabCollection.GetButton("upgradefuse");
		if(button)
		{
			button.tabPanel.GetComponent<FusePopup>().SetUnitTo(null);
		}
	}

	public void ShowEmbed()
	{
		tabCollection.setSelected("embed");
	}

	public void ShowUpgradeFuse()
	{
		tabCollection.setSelected("upgradefuse");
	}
}
