/*
 * Makes, opens and closes the game's popups. A popup is made from its prefab path under Resources
 * and shown at once; closing hides it and keeps it.
 */
using System.Collections.Generic;
using UnityEngine;

public class PopupManager : BasicManager
{
	readonly List<Popup> _openPopups = new List<Popup>();

	/// <summary>
	/// Makes the popup of the prefab at the path and shows it; null for an empty or unknown path.
	/// </summary>
	public Popup LoadPopup(string path)
	{
		if (string.IsNullOrEmpty(path))
		{
			return null;
		}
		GameObject prefab = Resources.Load<GameObject>(path);
		if (prefab == null)
		{
			return null;
		}
		Popup popup = Instantiate(prefab).GetComponent<Popup>();
		if (popup != null)
		{
			OpenPopup(popup);
		}
		return popup;
	}

	public void OpenPopup(Popup popup)
	{
		_openPopups.Remove(popup);
		_openPopups.Add(popup);
		popup.gameObject.SetActive(true);
	}

	public void ClosePopup(Popup popup)
	{
		_openPopups.Remove(popup);
		popup.gameObject.SetActive(false);
	}
}
