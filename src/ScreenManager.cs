/*
 * Shows the game's screens and its messages to the player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScreenManager : BasicManager
{
	/// <summary>
	/// The camera the screens are seen through; ShakeScreen moves it.
	/// </summary>
	public Transform ScreenCamera;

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

	/// <summary>
	/// Shakes the screen: each frame for the duration the camera stands up to strength away in x
	/// and y, then it goes back.
	/// </summary>
	public void ShakeScreen(float strength, float duration)
	{
		if (ScreenCamera != null)
		{
			StartCoroutine(Shake(strength, duration));
		}
	}

	IEnumerator Shake(float strength, float duration)
	{
		Vector3 rest = ScreenCamera.localPosition;
		for (float end = Time.time + duration; Time.time < end; )
		{
			ScreenCamera.localPosition = rest + new Vector3(Random.Range(-strength, strength), Random.Range(-strength, strength), 0f);
			yield return null;
		}
		ScreenCamera.localPosition = rest;
	}
}
