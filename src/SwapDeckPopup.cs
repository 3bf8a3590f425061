/*
 * Lets the player pick one of their decks from a row of slots and confirm it as the swapped deck.
 * It listens on the messenger for slot selection, upgrade purchases and deck updates, registering
 * in Awake and removing the same handlers in OnDestroy. The selected deck ID starts as the current
 * deck and changes on slot taps. It decides which slot is highlighted and which deck the panel
 * shows, and OK broadcasts the panel's deck ID.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("Tyrant/Deck Editor/Swap Deck Popup")]
public class SwapDeckPopup : Popup
{
    public DeckSlot[] DeckSlots;
    public DeckPanel Deck;
    public AudioClip DeckSlotSelectedSound;

    protected int _selectedDeckID;

    #region MonoBehaviour
    protected override void Awake()
    {
        base.Awake();
        // Seeded before Start so that the first RefreshSlots highlights the current deck.
        _selectedDeckID = Managers.Deck.CurrentDeckID;
        Messenger<int>.AddListener("DECK_SLOT_SELECTED", OnDeckSlotSelected);
        Messenger<APIResponse>.AddListener("STORE_UPGRADE_PURCHASE", OnUpgradePurchase);
        Messenger.AddListener("DECK_UPDATED", OnDeckUpdated);
    }

    protected override void Start()
    {
        base.Start();
        RefreshSlots();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        Messenger<int>.RemoveListener("DECK_SLOT_SELECTED", OnDeckSlotSelected);
        Messenger<APIResponse>.RemoveListener("STORE_UPGRADE_PURCHASE", OnUpgradePurchase);
        Messenger.RemoveListener("DECK_UPDATED", OnDeckUpdated);
    }
    #endregion

    #region Event Handlers

    private void OnUpgradePurchase(APIResponse response)
    {
        // Slots are not redrawn here; they only change when DECK_UPDATED is received.
        Managers.Deck.RefreshDecks();
    }

    private void OnDeckUpdated()
    {
        RefreshSlots();
    }

    private void RefreshSlots()
    {
        List<ServiceDeckData> decks = Managers.Deck.Decks;
        for(int i = 0; i < DeckSlots.Length; i++)
        {
            // Slots beyond the deck count are locked with ID 0, so three slots and two decks lock
            // slot index 2.
            if(i > decks.Count - 1)
            {
                DeckSlots[i].DeckID = 0;
                DeckSlots[i].ShowLocked();
            }
            else
            {
                DeckSlots[i].DeckID = decks[i].DeckID;
                
                Tyrant.Data.Card commander = Managers.Card.GetCardByID(decks[i].Commander.CardID);
                if(commander != null)
                {
                    DeckSlots[i].SetCommander(commander.Picture.Name);
                }
                else
                {
                    DeckSlots[i].SetEmpty();
                }

                // Refresh selects the matching slot but never deselects the others.
                if (decks[i].DeckID == _selectedDeckID)
                {
                    Deck.SetDeck(_selectedDeckID);
                    DeckSlots[i].Select();
                }
            }
        }
    }
    
    private void OnDeckSlotSelected(int deckID)
    {
        Managers.Audio.PlaySound(DeckSlotSelectedSound);

        // An id of 0 means no deck was selected
        if(deckID == 0)
        {
            // Locked slots carry ID 0, so tapping one plays the sound but leaves the selection and
            // panel unchanged.
            return;
        }

        _selectedDeckID = deckID;        
        Deck.SetDeck(_selectedDeckID);

        for(int i = 0; i < DeckSlots.Length; i++)
        {
            if(DeckSlots[i].DeckID == deckID)
            {
                DeckSlots[i].Select();
            }
            else
            {
                DeckSlots[i].Deselect();
            }
        }
    }
    #endregion
    #region UI Events

    // Called from UI OK button
    public void OKButtonTapped()
    {
        // Sends the panel's deck ID rather than _selectedDeckID, then closes the popup.
        Managers.Audio.PlaySound(ButtonTappedSound);

        // Broadcast the event
        Messenger<int>.Broadcast("DECK_SWAPPED", Deck.DeckID);
        ClosePopup();
    }
    #endregion

}
