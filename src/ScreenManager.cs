/*
 * Shows the game's screens and its messages to the player: a screen is its scene; messages and
 * notices drop in on the toast at the top of the screen; tooltips open in the tooltip popup, and
 * what a reply or a purchase brought in the new-supplies popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScreenManager : BasicManager
{
	/// <summary>
	/// The camera the screens are seen through; ShakeScreen moves it.
	/// </summary>
	public Transform ScreenCamera;
	[ResourcePath]
	public string toastPrefab;
	[ResourcePath]
	public string newSuppliesPopup;
	public PopupLoaderHook tooltipPopup;
	public readonly OnScreenKeyboard keyboard = new OnScreenKeyboard();
	/// <summary>
	/// The event info popup, which screens open to tell about an event.
	/// </summary>
	public PopupLoaderHook EventInfoPopup;

	private ToastNotif _toast;
	private TooltipPopup _tooltip;

	/// <summary>
	/// The tooltip popup, loaded on first use and again once its scene is gone.
	/// </summary>
	public TooltipPopup Tooltip
	{
		get
		{
			if (_tooltip == null)
			{
				_tooltip = tooltipPopup.OpenPopup<TooltipPopup>();
			}
			return _tooltip;
		}
	}

	/// <summary>
	/// The toast, made once and kept with the managers across scenes.
	/// </summary>
	ToastNotif Toast
	{
		get
		{
			if (_toast == null)
			{
				_toast = Instantiate(Resources.Load<GameObject>(toastPrefab), transform).GetComponent<ToastNotif>();
			}
			return _toast;
		}
	}

	/// <summary>
	/// The managers are ready again after a reset. The screens keep nothing the restart changes:
	/// the toast stays with the managers and the tooltip is loaded again once its scene is gone.
	/// </summary>
	public void BecameReady()
	{
	}

	/// <summary>
	/// Shows the screen: loads its scene.
	/// </summary>
	public void NavigateTo(TScreen screen, bool addToHistory, string param = "")
	{
		SceneManager.LoadScene(screen.ToString());
	}

	public void Say(string message)
	{
		Say(string.Empty, message);
	}

	public void Say(string title, string message)
	{
		Debug.Log(string.IsNullOrEmpty(title) ? message : title + ": " + message);
		Toast.Say(title, message);
	}

	/// <summary>
	/// A one-line notice, shown as the toast's title.
	/// </summary>
	public void Notify(string message)
	{
		Debug.Log(message);
		Toast.Say(message, string.Empty);
	}

	/// <summary>
	/// Opens the new-supplies popup on what a reply or a purchase brought; limit is not used.
	/// </summary>
	public void OpenNewSuppliesPopup(List<ServiceCardData> cards, List<ServiceUserItemData> items, string title, string prefab, int bundle, int limit = 0)
	{
		Debug.Log(string.Format("New supplies \"{0}\": {1} cards, {2} items", title, cards == null ? 0 : cards.Count, items == null ? 0 : items.Count));
		Popup popup = Managers.Popup.LoadPopup(newSuppliesPopup);
		if (popup)
		{
			popup.GetComponent<NewSuppliesPopup>().OpenPopup(cards, items, title, prefab, bundle);
		}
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
