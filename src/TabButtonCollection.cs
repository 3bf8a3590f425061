/*
 * A strip of tabs (its child TabButtons): selecting a tab shows its panel and hides the others'.
 */
using UnityEngine;

public class TabButtonCollection : MonoBehaviour
{
	/// <summary>
	/// The tab of that id, null when the strip has none.
	/// </summary>
	public TabButton GetButton(string tabID)
	{
		foreach (TabButton button in GetComponentsInChildren<TabButton>(true))
		{
			if (button.tabID == tabID)
			{
				return button;
			}
		}
		return null;
	}

	public void setSelected(string tabID)
	{
		foreach (TabButton button in GetComponentsInChildren<TabButton>(true))
		{
			button.tabPanel.SetActive(button.tabID == tabID);
		}
	}
}
