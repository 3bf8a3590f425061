/*
 * One deck of the deck picker: the deck's commander picture, empty, or locked, and a frame when
 * selected. A tap broadcasts DECK_SLOT_SELECTED with the deck's id (0 for a locked slot).
 */
using UnityEngine;

public class DeckSlot : MonoBehaviour
{
	public tk2dSprite portrait;
	public GameObject lockedIcon;
	public GameObject selectedFrame;

	public int DeckID { get; set; }

	public void ShowLocked()
	{
		Show(true, false);
	}

	public void SetCommander(string picture)
	{
		Show(false, true);
		Managers.Sprite.SwapSprite(portrait, TSprite.Card, picture);
	}

	public void SetEmpty()
	{
		Show(false, false);
	}

	void Show(bool locked, bool commander)
	{
		lockedIcon.SetActive(locked);
		portrait.gameObject.SetActive(commander);
	}

	public void Select()
	{
		selectedFrame.SetActive(true);
	}

	public void Deselect()
	{
		selectedFrame.SetActive(false);
	}

	public void OnTapped()
	{
		Messenger<int>.Broadcast("DECK_SLOT_SELECTED", DeckID);
	}
}
