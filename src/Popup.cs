/*
 * Base of the game's popups. Opening shows the popup's object and closing hides it, through the
 * PopupManager; a closed popup is kept to be opened again. Subclasses put their own showing logic
 * in OpenPopup and ClosePopup, since several hide Start, OnEnable or OnDisable.
 */
using UnityEngine;
using DorvaDex;

public class Popup : MonoBehaviour
{
	public AudioClip ButtonTappedSound;
	public AudioClip CloseTappedSound;

	protected virtual void Awake()
	{
	}

	protected virtual void Start()
	{
	}

	protected virtual void OnDestroy()
	{
	}

	public virtual void OpenPopup()
	{
		AbstractManagers.Popup.OpenPopup(this);
	}

	public virtual void ClosePopup()
	{
		AbstractManagers.Popup.ClosePopup(this);
	}

	public void CloseButtonTapped()
	{
		ClosePopup();
	}
}
