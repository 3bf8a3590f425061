/*
 * Shows an item's name, its help text and the text of its drop rates.
 */
public class DropRatePopup : Popup
{
	public tk2dTextMesh titleLabel;
	public tk2dTextMesh descLabel;
	public tk2dTextMesh ratesLabel;

	public void OpenPopup(string title, string desc, string dropRates)
	{
		titleLabel.localizationKey = title;
		descLabel.localizationKey = desc;
		ratesLabel.text = dropRates;
		base.OpenPopup();
	}
}
