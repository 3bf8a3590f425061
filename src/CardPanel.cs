/*
 * Base for card panels that lay out a fixed set of reusable UICard objects in rows, filter and
 * sort card data, and track one selected card. Subclasses fill _cardData in LoadCards and
 * implement Refresh. ApplyFilters and SortCards produce _filteredCardData, and RefreshCards builds
 * the slots once, then loads that data into the visuals. SelectCard and UpdateCardLayout only move
 * and scale visuals that already exist. _cardSlots and _cardVisuals share indices and a size of
 * CardPageSize, and AdjustCardIndex maps each slot to a position in _filteredCardData. Touch input
 * comes from FingerGestures while the panel is enabled.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using Tyrant.Data;
using DorvaDex.Data;
using DorvaDex.News;
using DorvaDex.AbstractManagers;

/// <summary>
/// This class contains nearly every method that is needed in order to show, refresh,
/// filter, scroll, and pick UI cards from (essentially) any list of cards.
/// To simply display a list of cards in a certain way, extend CardPanel, implement
/// LoadCards() and Refresh(), and
/// 
/// [optional]
///     - override ApplyFilters() to modify the card list or control what gets displayed
///     - override SortCards() to control the sorting order
///     - override SelectCard() to do extra processing when a card is selected
/// </summary>
[AddComponentMenu("Tyrant/Deck Editor/Card Panel")]
public abstract class CardPanel : MonoBehaviour
{
    #region Unity Editor Properties & Fields
    /// <summary>
    /// This is a reference to the card prefab, which will be instantiated every
    /// time a new card needs to be loaded onto the screen. Comes from the Unity Editor.
    /// </summary>
    public Transform CardTemplate;
    
    /// <summary>
    /// This is a reference to the card slot, which is the empty area where cards
    /// are assigned. Comes from the Unity Editor.
    /// </summary>
    public Transform CardAnchor;
    
    /// <summary>
    /// Sound to play when a card is opened, when switching rows, or when switching modes
    /// </summary>
    public AudioClip CardSelectedSound;
    /// <summary>
    /// CardDetailSound is also played when the filter settings window opens.
    /// </summary>
    public AudioClip DropAcceptedSound;
    public AudioClip DropRejectedSound;
    public AudioClip CardDetailSound;
    
    /// <summary>
    /// Prevents UI gestures from processing when true.
    /// </summary>
    public bool DisableGestures = false;
    
    /// <summary>
    /// Controls how many cards to display per row.
    /// </summary>
    public int CardsPerRow = 5;
    
    /// <summary>
    /// Controls how much space should be between each row on the Y-axis.
    /// </summary>
    public int RowHeight = 100;
    
    /// <summary>
    /// Controls how many card slots should be created.
    /// </summary>
    public int CardPageSize = 10;
    
    /// <summary>
    /// Sets the max number of cards that can be displayed on this panel. This may be more
    /// or less than the size of the card slots list.
    /// </summary>
    public int MaxCards = 10;
    
    /// <summary>
    /// Scale of each individual card.
    /// </summary>
    public Vector3 CardScale = new Vector3(1f, 1f, 1f);
    
    /// <summary>
    /// Scale of the selected card.
    /// </summary>
    public Vector3 CardSelectedScale = new Vector3(1f, 1f, 1f);
    
    /// <summary>
    /// Determines the amount of space between each card slot (on the X-axis).
    /// </summary>
    public Vector3 CardOffset = new Vector3(20f, 0f, -15f);
    
    /// <summary>
    /// Determines the amount of extra space that a selected card should use.
    /// </summary>
    public Vector3 SelectedOffset = new Vector3(200f, 20f, -800f);
    
    /// <summary>
    /// This is the page prefix that card elements will use to connect to tutorial pages.
    /// </summary>
    public string TutorialCardPrefix = "card";
    
    /// <summary>
    /// This is the minimum amount of cards in collection for the filter to appear when clicking the tab
    /// </summary>
    public int FilterMinCards = 12;
    
    /// <summary>
    /// The current rarity value being filtered.
    /// </summary>
    public TFilterRarity FilterRarity = TFilterRarity.All;
    
    /// <summary>
    /// The current faction value being filtered.
    /// </summary>
    public TFilterFaction FilterFaction = TFilterFaction.All;
    
    /// <summary>
    /// The current type value being filtered.
    /// </summary>
    public TFilterUnitType FilterUnitType = TFilterUnitType.All;
    
    /// <summary>
    /// Prefab of filter settings controls.
    /// </summary>
    public FilterPopup FilterSettings;
    
    /// <summary>
    /// Filter display canvas
    /// </summary>
    public FilterDisplay CurrentFilter;
    
    /// <summary>
    /// Filter menu button that should be hidden if no filters are valid
    /// </summary>
    public GameObject FilterButton;
    #endregion
    
    #region Private Fields
    /// <summary>
    /// Cached touch event source.
    /// </summary>
    protected int _dragFingerIndex = -1;

    /// <summary>
    /// Reference to the modal filter window.
    /// </summary>
    protected FilterPopup _filterSettings;
    #endregion
    
    #region Protected Fields
    /// <summary>
    /// Keeps track of whether or not a card is being dragged.
    /// </summary>
    protected bool _isDragging = false;
    
    /// <summary>
    /// This array contains a list of empty slot positions to place cards in.
    /// </summary>
    protected Transform[] _cardSlots;
    
    /// <summary>
    /// This array contains a list of UI cards that are used to represent card data.
    /// </summary>
    protected UICard[] _cardVisuals;
    
    /// <summary>
    /// This array contains a list of card data which is updated (if neccessary) during
    /// dragging operations.
    /// </summary>
    protected List<Card> _cardData = null;
    
    /// <summary>
    /// This list contains the card data filtered to display specific things on the card visuals.
    /// </summary>
    protected List<Card> _filteredCardData = null;
    
    /// <summary>
    /// Keeps track of the currently selected card so the selected card visuals will stay consistent.
    /// </summary>
    protected int _selectedIndex = 0;
    
    /// <summary>
    /// Reflects whether or not the card slots have been created yet or not. Used to determine
    /// if new slots need to be created if they don't exist when the cards are refreshed.
    /// </summary>
    protected bool _slotsCreated = false;
    
    /// <summary>
    /// When dragging cards, this value stores the point that the drag began. This is used to determine
    /// how far the drag operation has gone to determine if a snap will occur.
    /// </summary>
    protected Vector3 _startDragPos;
    #endregion
    
    #region Getters & Setters
    /// <summary>
    /// Gets a value indicating whether or not filters are active.
    /// </summary>
    public bool FilterActive
    {
        get
        {
            // Rarity and faction are tested against their zero value and unit type against All.
            // Any other value marks the filters as active, which also keeps the filter button
            // visible in RefreshCards.
            return !(FilterRarity == 0 && FilterFaction == 0 && FilterUnitType == TFilterUnitType.All);
        }
    }
    
    /// <summary>
    /// Gets a reference to the selected card UI object.
    /// </summary>
    public UICard SelectedCard
    {
        get
        {
            // _filteredCardData must be set before this is read. The index is a slot index into
            // _cardVisuals, not a data index. It returns null when that index lies outside the
            // filtered data, for example index 7 with only 5 filtered cards.
            return (_selectedIndex >= 0 && _selectedIndex < _filteredCardData.Count) ? _cardVisuals[_selectedIndex] : null;
        }
    }

    /// <summary>
    /// Gets a value indicating whether or not card dragging is currently in progress.
    /// </summary>
    public bool IsDragging
    {
        get
        {
            return _isDragging;
        }
    }

    /// <summary>
    /// Gets a value indicating whether or not gestures are locked.
    /// </summary>
    protected bool _isLocked
    {
        get
        {
            // Gestures also count as locked whenever any popup is open on the screen manager, not
            // only when DisableGestures is set.
            return DisableGestures || Managers.ScreenMgr.IsPopupOpen;
        }
    }

    /// <summary>
    /// Gets a value indicating whether or not there is currently a card detail UI open.
    /// </summary>
    public bool isDetailOpen
    {
        get
        {
            // Reads SelectedCard, so it has the same need for filtered data and is false when
            // nothing is selected.
            return SelectedCard != null && SelectedCard.isDetailOpen;
        }
    }
    #endregion

    #region Inheritable Methods
    #region Unity Methods
    /// <summary>
    /// Called when the object is first instantiated.
    /// </summary>
    protected virtual void Awake()
    {
        // Subscribed here and removed in OnDestroy, so inventory changes refresh the panel even
        // while it is disabled. Overrides must call base to keep this pair.
        Messenger.AddListener("CARD_INVENTORY_UPDATED", OnInventoryUpdated);
    }
    
    /// <summary>
    /// Called immediately after Awake().
    /// </summary>
    protected virtual void Start()
    {
    }
    
    /// <summary>
    /// Called when the object is destroyed.
    /// </summary>
    protected virtual void OnDestroy()
    {
        Messenger.RemoveListener("CARD_INVENTORY_UPDATED", OnInventoryUpdated);
    }
    
    /// <summary>
    /// Called when the object starts receiving events.
    /// </summary>
    protected virtual void OnEnable()
    {
        // The four handlers are attached only while the panel is enabled, and OnDisable removes
        // the same four, so a disabled panel ignores touches. Overrides must call base to keep the
        // pair balanced.
        FingerGestures.OnFingerDragBegin += FingerGestures_OnFingerDragBegin;
        FingerGestures.OnFingerDragMove += FingerGestures_OnFingerDragMove;
        FingerGestures.OnFingerDragEnd += FingerGestures_OnFingerDragEnd;
        FingerGestures.OnFingerTap += FingerGestures_OnFingerTap;
    }

    /// <summary>
    /// Called when the object ceases receiving events.
    /// </summary>
    protected virtual void OnDisable()
    {
        FingerGestures.OnFingerDragBegin -= FingerGestures_OnFingerDragBegin;
        FingerGestures.OnFingerDragMove -= FingerGestures_OnFingerDragMove;
        FingerGestures.OnFingerDragEnd -= FingerGestures_OnFingerDragEnd;
        FingerGestures.OnFingerTap -= FingerGestures_OnFingerTap;
    }
    #endregion
    
    #region Gesture Event Handlers
    /// <summary>
    /// Gesture event raised when a finger drag has begun.
    /// </summary>
    /// <param name="fingerIndex">The event ID of the finger raising the drag operation.</param>
    /// <param name="fingerPos">The cursor position of the finger raising the drag operation.</param>
    /// <param name="startPos">The start position of the drag operation.</param>
    protected abstract void FingerGestures_OnFingerDragBegin(int fingerIndex, Vector2 fingerPos, Vector2 startPos);
    
    /// <summary>
    /// Gesture event raised when the user's finger has moved during a drag operation.
    /// </summary>
    /// <param name="fingerIndex">The event ID of the finger raising the drag operation.</param>
    /// <param name="fingerPos">The cursor position of the finger raising the drag operation.</param>
    /// <param name="delta">The change in position from the current pos vs the previous event.</param>
    protected abstract void FingerGestures_OnFingerDragMove(int fingerIndex, Vector2 fingerPos, Vector2 delta);
    
    
    /// <summary>
    /// Gesture event raised when the user's finger has been released to end a drag operation.
    /// </summary>
    /// <param name="fingerIndex">The event ID of the finger raising the drag operation.</param>
    /// <param name="fingerPos">The cursor position of the finger raising the drag operation.</param>
    protected abstract void FingerGestures_OnFingerDragEnd(int fingerIndex, Vector2 fingerPos);
    
    
    /// <summary>
    /// Gesture event raised when the user taps on the screen.
    /// </summary>
    /// <param name="fingerIndex">The event ID of the finger raising the drag operation.</param>
    /// <param name="fingerPos">The cursor position of the finger raising the drag operation.</param>
    protected abstract void FingerGestures_OnFingerTap(int fingerIndex, Vector2 fingerPos);
    #endregion

    /// <summary>
    /// Loads the card data displayed by this panel.
    /// </summary>
    protected abstract void LoadCards();

    /// <summary>
    /// Refreshes the panel.
    /// </summary>
    public abstract void Refresh();
    #endregion
    
    #region Public Methods
    /// <summary>
    /// Callback called when the card inventory gets updated. Refreshes the panel.
    /// </summary>
    protected virtual void OnInventoryUpdated()
    {
        Refresh();
    }
    
    /// <summary>
    /// Applies no filter by default.
    /// </summary>
    protected virtual void ApplyFilters()
    {
        // With no loaded data, the filtered list keeps its previous value, which may be null.
        // Otherwise the default shares the same list instance, so SortCards also reorders
        // _cardData.
        if (_cardData == null)
        {
            return;
        }
        
        // Don't filter by default.
        _filteredCardData = _cardData;
    }
    
    protected virtual void RefreshFilterDisplay()
    {
        if (CurrentFilter == null)
        {
            return;
        }
        
        // Passes the three current filter values to the display. Without a display assigned,
        // nothing happens.
        CurrentFilter.Refresh(FilterRarity, FilterFaction, FilterUnitType);
    }
    
    public virtual void SetFilters(FilterPopup.FilterSettings filters)
    {
        // Copies the popup's choice and then redraws through the subclass Refresh, which is where
        // the new values can change the card list.
        FilterRarity = filters.rarity;
        FilterFaction = filters.faction;
        FilterUnitType = filters.type;
        
        Refresh();
    }
    
    /// <summary>
    /// Converts a visual index to an index that works with the _cardData array.
    /// </summary>
    /// <returns>The visual index to data index.</returns>
    /// <param name="visualIndex">The visual index of a card.</param>
    protected virtual int VisualIndexToDataIndex(int visualIndex)
    {
        // Used by inheriting classes to adjust the card index (for paged grids, for example.)
        return Mathf.Clamp(visualIndex, 0, _filteredCardData.Count);
    }
    
    /// <summary>
    /// Changes the selected card.
    /// </summary>
    /// <param name="card">The UICard object being selected.</param>
    protected virtual void SelectCard(UICard card)
    {
        int lastIndex = _selectedIndex;
        
        // Determine if we are selecting the currently selected card.
        if (card.UniqueID != _selectedIndex)
        {
            // UniqueID is the slot index given in CreateCardSlots, so the selection stores a slot
            // number, not a card ID.
            _selectedIndex = card.UniqueID;
        }
        
        if (SelectedCard != null)
        {
            // Closes any open detail on the newly selected card. UpdateCardLayout then closes the
            // details on every visual as well.
            SelectedCard.CloseDetail();
        }
        
        // Only positions and scales change here; no card data is reloaded.
        UpdateCardLayout();
    }
    
    /// <summary>
    /// Sorts the cards by their sort field by default; can be overridden if a grid layout should be sorted in a certain order.
    /// </summary>
    protected virtual void SortCards()
    {
        // Sorts in place, ascending by SortField. List.Sort is not stable, so cards with equal
        // SortField values may change order between refreshes.
        _filteredCardData.Sort((x, y) => x.SortField.CompareTo(y.SortField));
    }
    
    /// <summary>
    /// Instantiates objects and creates a set of empty card slots to house
    /// and display UI card objects. The size of the slot array is determined
    /// by the CardPageSize property.
    /// </summary>
    protected virtual void CreateCardSlots()
    {
        // Both arrays are sized once from CardPageSize, and index i in each refers to the same
        // slot. Every later loop walks _cardSlots.Length.
        _cardSlots = new Transform[CardPageSize];
        _cardVisuals = new UICard[CardPageSize];
        
        float currentOffsetX = 0;
        float currentOffsetY = 0;
        
        for (int i = 0; i < CardPageSize; i++)
        {
            // create new anchor
            GameObject emptySlotObj = new GameObject();
            emptySlotObj.name = "slot " + i;
            // The empty slot holds the resting position that layout later reads back. It is a
            // sibling of its card under CardAnchor, not its parent.
            emptySlotObj.transform.parent = CardAnchor;
            
            // create new card
            Transform card = Instantiate(CardTemplate);
            // The parent is set before scale and position, so both are measured in CardAnchor's
            // space.
            card.transform.parent = CardAnchor;
            card.transform.localScale = CardScale;
            
            // x follows the column counter, y the row counter and z the slot number. With the
            // defaults and 5 per row, slot 4 sits at (80, 0, -60) and slot 5 starts the next row
            // at (0, 100, -75).
            Vector3 pos = ScreenUtil.ToWholeVector(new Vector3(CardOffset.x * currentOffsetX, (float)RowHeight * currentOffsetY, CardOffset.z * i));
            emptySlotObj.transform.localPosition = pos;
            card.transform.localPosition = pos;
            
            UICard cardVisual = card.GetComponent<UICard>();
            // This slot index is what SelectCard later stores as the selection.
            cardVisual.UniqueID = i;
            
            _cardSlots[i] = emptySlotObj.transform;
            _cardVisuals[i] = cardVisual;
            
            // (i + 1) % CardsPerRow is zero after the last card of a row, which resets the column
            // and advances the row. CardsPerRow must be above zero, because modulo by zero throws.
            if ((i + 1) % CardsPerRow == 0)
            {
                currentOffsetX = 0;
                currentOffsetY++;
            }
            else
            {
                currentOffsetX += 1f;
            }
        }
        
        // Marks the slots as built so RefreshCards creates them only once. Changes to CardPageSize
        // after this do not resize the arrays.
        _slotsCreated = true;
    }
    
    /// <summary>
    /// Does nothing by default, but can be used by inheriting classes to adjust the position
    /// of a card in the visual list, to properly reflect the data it represents.
    /// </summary>
    protected virtual int AdjustCardIndex(int index)
    {
        // Identity by default: slot i shows filtered card i, so only the first CardPageSize
        // filtered cards appear.
        return index;
    }
    
    public virtual void OpenFilterSettingsTapped()
    {
        // Without a FilterSettings prefab the tap does nothing, not even the sound.
        if (FilterSettings == null)
        {
            return;
        }
        
        Managers.Audio.PlaySound(CardDetailSound);
        
        // The popup is instantiated on first use and reused on later openings, and each opening
        // receives the current filter values.
        if (_filterSettings == null)
        {
            _filterSettings = Instantiate(FilterSettings);
        }
        
        _filterSettings.OpenPopup(this.gameObject, FilterRarity, FilterFaction, FilterUnitType);
    }
    
    /// <summary>
    /// Changes the position of each card slot and card unit to form the proper spacing between cards.
    /// </summary>
    public void UpdateCardLayout()
    {
        // The slots must already exist, because this reads _cardSlots and _cardVisuals, which only
        // CreateCardSlots fills.
        if (_filteredCardData == null)
        {
            return;
        }
        
        // currentOffset becomes SelectedOffset.x once the selected slot is passed, so every later
        // card shifts along x. With the default 200 and slot 2 selected, slots 3 onward move 200
        // units.
        float currentOffset = 0;
        for (int i = 0; i < _cardSlots.Length; i++)
        {
            UICard card = _cardVisuals[i];
            // Every visual's detail is closed, whether or not the slot holds a card.
            card.CloseDetail();
            
            int cardIndex = AdjustCardIndex(i);
            
            // Slots with no matching card are left where they are; this method neither hides nor
            // shows them.
            if (cardIndex < _filteredCardData.Count)
            {
                Vector3 pos = _cardSlots[i].transform.localPosition;
                
                Vector3 newPos = ScreenUtil.ToWholeVector(new Vector3(pos.x + currentOffset, pos.y, pos.z));
                // Each card is reset to CardScale on every pass, which undoes CardSelectedScale on
                // a card that was selected before.
                card.transform.localPosition = newPos;
                card.transform.localScale = CardScale;
                
                if (i == _selectedIndex)
                {
                    // The selected card keeps its slot x and is raised by SelectedOffset.y. It
                    // takes SelectedOffset.z as an absolute z rather than an offset from the
                    // slot's depth.
                    card.transform.localPosition = ScreenUtil.ToWholeVector(new Vector3(pos.x, pos.y + SelectedOffset.y, SelectedOffset.z));
                    card.transform.localScale = CardSelectedScale;
                    
                    currentOffset = SelectedOffset.x;
                }
            }
        }
    }

    /// <summary>
    /// Loads the card data and creates card objects to display the card information
    /// attached to the UI slots. This also creates the card slots based off of the CardPageSize.
    /// </summary>
    public virtual void RefreshCards()
    {
        // Returns early until filtered data exists, so the slots are not built before the first
        // refresh that has data.
        if (_filteredCardData == null)
        {
            return;
        }
        
        float ts = Time.realtimeSinceStartup;
        
        if (!_slotsCreated)
        {
            CreateCardSlots();
        }
        
        float currentOffset = 0;
        
        for (int i = 0; i < _cardSlots.Length; i++)
        {
            UICard card = _cardVisuals[i];
            int cardIndex = AdjustCardIndex(i);
            card.CloseDetail();
            
            if (cardIndex < _filteredCardData.Count)
            {
                // Unlike UpdateCardLayout, this reads and writes world positions, so
                // SelectedOffset.z sets a world z here.
                Vector3 pos = _cardSlots[i].transform.position;
                
                Vector3 newPos = ScreenUtil.ToWholeVector(new Vector3(pos.x + currentOffset, pos.y, pos.z));
                card.transform.position = newPos;
                
                // Load the card
                card.Quantity = GetInventoryQuantityForCard(_filteredCardData[cardIndex].ID);
                // Quantity is set before this check, so both LoadCard and Refresh see the current
                // count. A visual already showing the same card ID is only refreshed, not
                // reloaded, so slots reuse loaded cards across refreshes.
                if (card.CardID != _filteredCardData[cardIndex].ID)
                {
                    card.LoadCard(_filteredCardData[cardIndex].ID);
                }
                else
                {
                    card.Refresh();
                }
                
                // Occupied slots get a card-specific prompt ID and anchor from the overridable
                // getters, while every empty slot shares empty_card anchored at upper center.
                card.SetTutorialElement(getCardTutorialID(card.CardID), TPromptOrientation.PointingUp, getCardTutorialAnchor());
                
                if (i == _selectedIndex)
                {
                    // No scale is set in this method, so the selected card's larger scale comes
                    // only from UpdateCardLayout.
                    card.transform.position = ScreenUtil.ToWholeVector(new Vector3(pos.x, pos.y + SelectedOffset.y, SelectedOffset.z));
                    
                    // Offset the X by a larger amount here than what would otherwise be done.
                    currentOffset = SelectedOffset.x;
                }
                
                // Show and Hide run on every refresh, so a slot that was empty becomes visible
                // again once the filtered data reaches it.
                card.Show();
            }
            else
            {
                card.Hide();
                card.SetTutorialElement("empty_card", TPromptOrientation.PointingUp, tk2dBaseSprite.Anchor.UpperCenter);
            }
        }
        
        // Refresh the FilterButton appearance
        if (FilterButton != null)
        {
            // The button shows while any filter is active, or when the unfiltered collection holds
            // at least FilterMinCards cards (12 or more with the default). _cardData must be
            // non-null here.
            FilterButton.SetActive(FilterActive || _cardData.Count >= FilterMinCards);
        }
        
        float elapsed = Time.realtimeSinceStartup - ts;
    }

    /// <summary>
    /// The default working method that is used to generate tutorial prompt ids.
    /// Generates ids in the format card#, where # is the card id.
    /// </summary>
    /// <returns>The card tutorial identifier.</returns>
    /// <param name="cardID">Card I.</param>
    protected virtual string getCardTutorialID(int cardID)
    {
        return TutorialCardPrefix + cardID;
    }

    /// <summary>
    /// Gets the card tutorial anchor.
    /// </summary>
    /// <returns>The card tutorial anchor.</returns>
    protected virtual tk2dBaseSprite.Anchor getCardTutorialAnchor()
    {
        return tk2dBaseSprite.Anchor.LowerCenter;
    }
    
    /// <summary>
    /// Gets the quantity of a specific card available in the player's inventory.
    /// </summary>
    /// <param name="cardID">Card I.</param>
    protected virtual int GetInventoryQuantityForCard(int cardID)
    {
        // Returns 0 for every card by default, so any nonzero quantity comes from a subclass
        // override.
        return 0;
    }
    #endregion
}
