/*
 * Names the prefab of a popup that a manager or screen opens, and opens it through the
 * PopupManager.
 */
using System;
using UnityEngine;
using DorvaDex;

[Serializable]
public class PopupLoaderHook
{
	[ResourcePath]
	public string PopupPath;

	public T OpenPopup<T>() where T : Component
	{
		Popup popup = AbstractManagers.Popup.LoadPopup(PopupPath);
		return popup != null ? popup.GetComponent<T>() : null;
	}
}
