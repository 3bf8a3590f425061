/*
 * Shows one of the player's decks.
 */
using UnityEngine;

public class DeckPanel : MonoBehaviour
{
	public int DeckID { get; private set; }

	public void SetDeck(int deckID)
	{
		DeckID = deckID;
	}
}
