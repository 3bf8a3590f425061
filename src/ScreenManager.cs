/*
 * Shows the game's screens and its messages to the player.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScreenManager : BasicManager
{
	public void Say(string message)
	{
		Say(string.Empty, message);
	}

	public void Say(string title, string message)
	{
		Debug.Log(string.IsNullOrEmpty(title) ? message : title + ": " + message);
	}

	public void OpenNewSuppliesPopup(List<ServiceCardData> cards, List<ServiceUserItemData> items, string title, string prefab, int bundle, int limit = 0)
	{
		Debug.Log(string.Format("New supplies \"{0}\": {1} cards, {2} items", title, cards == null ? 0 : cards.Count, items == null ? 0 : items.Count));
	}
}
