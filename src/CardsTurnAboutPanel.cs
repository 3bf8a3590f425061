/*
 * Horizontal card carousel that maps a fractional scroll value, elementPosition, onto a fixed row
 * of reused card visuals. Drags change that value directly, while releases and programmatic views
 * animate it with an iTween value tween named "slider". Every change calls RefreshData to
 * reposition, rescale and rebind each visual. When a spin settles on a new whole index, the card
 * there is broadcast as selected. Data is filtered through an optional popup and sorted on every
 * load.
 */
using UnityEngine;
using DorvaDex.Data;
using Tyrant.Data;
using System.Collections.Generic;
using System.Linq;
using System;

public class CardsTurnAboutPanel : TurnAboutPanel
{
	#region fields
	/// <summary>
	/// LazyDrag controls how fast the tracked finger position catches up to the finger; Momentum
	/// scales release velocity into extra cards of travel.
	/// </summary>
	[SerializeField] private float LazyDrag = 1f;
	[SerializeField] private float Momentum = 1f;
	[SerializeField] private bool SnapToPosition = true;

	/// <summary>
	/// -1 means no card is selected; LoadData resets to this value.
	/// </summary>
	protected int _selectedIndex = -1;
	protected Vector2 lazyDragPos = Vector3.zero;

	public bool AllowCardsOutOfContainer = true;
	[SerializeField] protected iTween.EaseType Easement = iTween.EaseType.easeOutCirc;
	[SerializeField] protected float SpinSecPerCard = .25f;
	public GeneralFilterDisplay SortButton;
	public GeneralFilterPopup FilterPopup;
	protected GeneralFilterPopup _filterPopup;
	protected List<DataObject> _unfilteredData;

	[SerializeField] private string TutorialCardPrefix = "card_";

	protected bool _isUpdatingElement = false;
	#endregion

	#region properties
	/// <summary>
	/// Index of the centre visual, e.g. 5 visuals give 2.
	/// </summary>
	protected int halfwayIndex { get { return (numElements - 1) / 2; } }
	public int MiddleIndex { get { return (int) elementPosition; } }
	#endregion

	#region controls

	public override void Refresh ()
	{
		if (!_areSlotsCreated) CreateDataSlots ();
		LoadData ();
		RefreshData ();
	}
	
	protected override void CreateDataSlots ()
	{
		if(_areSlotsCreated) return;
		// There is one more slot than visuals so the last visual has a next slot to lerp toward.
		_elementSlots = new Transform[numElements + 1];
		_elementVisuals = new GridElement[numElements];
		
		for (var i = 0; i < _elementSlots.Length; i++)
		{
			// Slots are placed at half the panel size, scaled per index by GetSlotScale.
			var position = panelSize / 2f;
			var guide = new GameObject ("slot" + i);
			guide.transform.parent = Anchor;
			guide.transform.localPosition = Vector3.Scale(GetSlotScale(i), position);
			_elementSlots[i] = guide.transform;
		}
			
		for (int i = 0; i < _elementVisuals.Length; i++)
		{
			var card = (Transform)Instantiate(Template);
			card.parent = Anchor;
			card.localScale = Vector3.one;
			card.localPosition = Vector3.zero;
			card.gameObject.SetActive(true);
			_elementVisuals[i] = card.GetComponent<GridElement>();
		}
		
		_areSlotsCreated = true;
	}
	
	
	protected override void RefreshData()
	{
		if(_elementData == null) return;
		// Clamped so the carousel never scrolls before the first card or past the last.
		var offsetPosition = Mathf.Clamp (elementPosition, 0, _elementData.Count-1);
		
		if (!_areSlotsCreated)
		{
			CreateDataSlots();
			elementPosition = -halfwayIndex;
			offsetPosition = 0;
		}
		
		elementPosition = offsetPosition;
			
		// Fractional part of the position, e.g. 3.4 gives 0.4.
		var nextPosition = (elementPosition - (float)((int)elementPosition));
		
		//Flip each card through the slots
		for (int i = 0; i < _elementVisuals.Length; i++)
		{
			var detail = (_elementVisuals[i] as FeaturedCard).cardDetail;
			if(detail != null)
			{
				detail.CloseDetail();
			}
			
			var dataIndex = VisualIndexToDataIndex(i);
			// E.g. with 5 visuals at position 3.4, visual 0 maps to data 1 and visual 4 to data 5;
			// an index outside the list leaves that visual unplaced.
			var showing = dataIndex >= 0 && dataIndex < _elementData.Count;
			
			if(showing)
			{
				//Set Position
				var targetSlot = _elementSlots[i].position;
				if(i + 1 < _elementSlots.Length)
				{
					// At a whole position each card sits on slot i+1 and moves toward slot i as
					// the fraction grows; at 0.4 it is 40% of the way there.
					targetSlot = Vector3.Lerp(_elementSlots[i + 1].position, targetSlot, nextPosition);
				}
				_elementVisuals[i].transform.position = ScreenUtil.ToWholeVector(targetSlot);
				
				//Set Rotation and Size
				var enlarge = EaseInOutQuart((i + 1 - nextPosition)/numElements, -1f, 2f, 1f);
				// The magnitude of the eased value picks a factor between elementScalerMinMax.y
				// and .x, which then multiplies elementScale.
				var scale = elementScale * Mathf.Lerp(elementScalerMinMax.y, elementScalerMinMax.x, Mathf.Abs(enlarge));
				_elementVisuals[i].transform.localScale = scale;
			}
			
			// Called for every visual, including hidden ones with null data and shown false, so a
			// subclass can clear them.
			UpdateDataElement(i, _elementVisuals[i], showing ? _elementData[dataIndex] : null, showing);
		}
	}

	protected virtual void UpdateDataElement(int index, GridElement element, DataObject data, bool shown)
	{
	}

	protected override void LoadData()
	{
		// Starts from an empty list with no selection, and SortData then rebuilds _elementData
		// from it.
		_unfilteredData = new List<DataObject>();
		_selectedIndex = -1;

		SortData();
	}
	
	protected override void SortData()
	{
		// The filter applies only after the filter popup has been created; every item must be a
		// ServiceCardData for the casts to succeed.
		if(_filterPopup != null)
		{
			_elementData = _filterPopup.filters.filterCards(_unfilteredData.Cast<ServiceCardData>().ToList()).Cast<DataObject>().ToList();
		}
		else
		{
			_elementData = _unfilteredData.ToList();
		}
		
		// Sorting runs after filtering, so order always comes from Managers.Card.CardComparision.
		_elementData.Sort((x, y) =>
		{
			return Managers.Card.CardComparision(x as ServiceCardData, y as ServiceCardData);
		});
	}
	
	//Translation Function, calculates the "virtual" viewing position
	protected override int DataIndexToVisualSpace(int index)
	{
		// Inverse of VisualIndexToDataIndex, e.g. data 4 at position 3 with halfwayIndex 2 gives
		// visual 3.
		return (index - ((int)elementPosition - halfwayIndex));
	}
	
	protected override int VisualIndexToDataIndex(int visualIndex)
	{
		return Mathf.FloorToInt( (elementPosition - halfwayIndex) + visualIndex);
	}
	
	protected virtual void SelectData(int index)
	{
		_selectedIndex = index;
		BroadCastSelected(_selectedIndex);
	}

	protected virtual void BroadCastSelected(int index)
	{
		Card card = null;
		// An out-of-range index or a non-Card entry broadcasts 0 instead of an ID.
		if(index >= 0 && index < _elementData.Count)
		{
			card = _elementData[index] as Card;
		}
		
		if(card != null)
		{
			Messenger<int>.Broadcast("INVENTORY_CARD_SELECTED", card.ID);
		}
		else
		{
			Messenger<int>.Broadcast("INVENTORY_CARD_SELECTED", 0);
		}
	}

	protected virtual void OpenFilterSettingsTapped()
	{
		if(this.FilterPopup == null) return;
		
		// The popup is instantiated once and reused, and the callback is reassigned on every open.
		if(_filterPopup == null)
		{
			_filterPopup = GameObject.Instantiate(this.FilterPopup);
		}
		
		_filterPopup.callback = OnFilterUpdated;
		_filterPopup.OpenPopup();
	}

	protected void OnFilterUpdated()
	{
		if(SortButton != null)
		{
			// Refresh reloads and re-sorts the data, which re-applies the popup's filters.
			SortButton.Refresh(numElements, _filterPopup.getSettings());
		}
		
		Refresh();
	}

	#endregion
	#region events
	/// <summary>
	/// Last settled position, compared against the rounded position so the same card is not
	/// selected twice.
	/// </summary>
	int prevElePos;

	protected override void FingerGestures_OnFingerDragBegin (int fingerIndex, Vector2 fingerPos, Vector2 startPos)
	{
		if (DisableGestures) return;
		// Clearing the flag makes any running "slider" tween stop itself on its next update.
		_isUpdatingElement = false;
		lazyDragPos = fingerPos;
    }
	
	protected override void FingerGestures_OnFingerDragMove (int fingerIndex, Vector2 fingerPos, Vector2 delta)
	{
		if (DisableGestures) return;
		// Converts screen pixels to native-resolution units so drag speed stays the same across
		// screen sizes.
		var pixelToNative = new Vector2(ScreenUtil.NATIVE_RESOLUTION.x/Screen.width, ScreenUtil.NATIVE_RESOLUTION.y/Screen.height);
		lazyDragPos += (fingerPos - lazyDragPos) * LazyDrag;

		// The drag becomes a fraction of panel width times spinSpeed, multiplied by the slot
		// count; a leftward drag (negative delta.x) moves toward later cards.
		var spinAmt = -delta.x * pixelToNative.x * spinSpeed / panelSize.x;
		elementPosition += spinAmt * _elementSlots.Length;
		elementPosition = Mathf.Clamp(elementPosition, 0, _elementData.Count-1);
		RefreshData();
		
	}
	
	protected override void FingerGestures_OnFingerDragEnd (int fingerIndex, Vector2 fingerPos)
	{
		if (DisableGestures) return;
		// Release velocity is the gap between the finger and the lazy position; with LazyDrag at 1
		// the lazy position matches every move, so only motion since the last move counts.
		SoftSpin(fingerPos.x - lazyDragPos.x);
	}

	protected override void FingerGestures_OnFingerTap (int fingerIndex, Vector2 fingerPos)
	{
		if (DisableGestures) return;
		var tapCard = ScreenUtil.PickCard(null, fingerPos, true, true);
		if (tapCard != null && tapCard.transform.IsChildOf(this.transform))
		{
			// do not use _elementVisual because that can cause it to skip
			SelectData (tapCard.UniqueID);
		}
	}
	#endregion
	#region helpers
	protected virtual void SoftSpin(float velocity)
	{
		// E.g. velocity -3 and Momentum 1 from position 2 give a target of 5, which is then
		// clamped and, with SnapToPosition, rounded.
		var target = elementPosition - velocity * Momentum;
		target = Mathf.Clamp(target, 0, _elementData.Count-1);
		if(SnapToPosition) target = Mathf.RoundToInt(target);
		// Only one "slider" tween runs at a time.
		if(_isUpdatingElement) iTween.StopByName(this.gameObject, "slider");
		// When the target is already reached, no tween runs, but completion still runs so the
		// selection updates.
		if(Mathf.Approximately(elementPosition, target))
		{
			CompleteElementPosition();
		}
		else
		{
			_isUpdatingElement = true;
			// Duration scales with travel but is capped at one card's time, e.g. velocity -3,
			// Momentum 1 and .25 s per card give min(.75, .25) = .25 s.
			iTween.ValueTo(this.gameObject, iTween.Hash (
				"name", "slider",
				"from", elementPosition, "to", target, "time", Mathf.Min(Mathf.Abs(velocity * Momentum * SpinSecPerCard), SpinSecPerCard),
				"easetype", Easement,
				"onupdate", "UpdateElementPosition",
				"oncomplete", "CompleteElementPosition"
			));
		}
	}

	public void StopSpin()
	{
		iTween.StopByName(this.gameObject, "slider");
	}

	public virtual void ViewCard(int cardID)
	{
		// The first card with a matching ID wins; nothing happens if the ID is not present.
		for (var i = 0; i < _elementData.Count; i++)
		{
			if((_elementData[i] as Card).ID == cardID)
			{
				HardSpin(i);
				break;
			}
		}
	}

	public virtual void ViewUniqueCard(int cardLoc)
	{
		cardLoc = Mathf.Clamp(cardLoc, 0, _elementData.Count-1);
		HardSpin(cardLoc);
	}

	protected virtual void HardSpin(int targetpos)
	{
		targetpos = Mathf.Clamp(targetpos, 0, _elementData.Count-1);
		if(_isUpdatingElement) iTween.StopByName(this.gameObject, "slider");
		if(Mathf.Approximately(elementPosition, targetpos))
		{
			CompleteElementPosition();
		}
		else
		{
			_isUpdatingElement = true;
			// Duration grows with distance, e.g. 4 cards at .25 s each take 1 s.
			iTween.ValueTo(this.gameObject, iTween.Hash (
				"name", "slider",
				"from", elementPosition, "to", targetpos, "time", Mathf.Abs((targetpos - elementPosition) * SpinSecPerCard),
				"easetype", Easement,
				"onupdate", "UpdateElementPosition",
				"oncomplete", "CompleteElementPosition"
			));
		}
	}

	protected virtual string getCardTutorialID(int index)
	{
		// E.g. index 3 gives "card_3" with the default prefix.
		return TutorialCardPrefix+index;
	}

	protected virtual tk2dBaseSprite.Anchor getCardTutorialAnchor()
	{
		return tk2dBaseSprite.Anchor.LowerCenter;
	}

	protected void UpdateElementPosition(float updatedPos)
	{
		// A drag start clears the flag, so the tween stops itself, without writing its value,
		// instead of fighting the finger.
		if(!_isUpdatingElement)
		{
			iTween.StopByName(this.gameObject, "slider");
			return;
		}
		elementPosition = updatedPos;
		RefreshData ();
	}
	
	protected void CompleteElementPosition()
	{
		_isUpdatingElement = false;
		// Selection fires only when the rounded index differs from the stored one; prevElePos is
		// truncated, which agrees with rounding when SnapToPosition keeps positions whole.
		if(Mathf.RoundToInt(elementPosition) != prevElePos)
		{
			SelectData(Mathf.RoundToInt(elementPosition));
		}
		
		prevElePos = (int)elementPosition;
	}
	#endregion
}
