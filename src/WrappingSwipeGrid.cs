/*
 * Swipe grid whose pages wrap around. Data indices are taken modulo the data count, and the page
 * arrows cycle from the last page to the first and back. Each update fills the previous, current
 * and next pages. A drag past 50 units along the list axis changes the page and tweens the grid
 * back to its start.
 */
using System.Collections;
using System.Collections.Generic;
using DorvaDex.Data;
using UnityEngine;


public class WrappingSwipeGrid : SwipeGrid
{
	protected override void UpdateElements()
	{
		EnsureLoaded();
		UpdatePageElements(_prevElements, _page - 1);
		UpdatePageElements(_elements, _page);
		UpdatePageElements(_nextElements, _page + 1);		
	}
	
	private void UpdatePageElements<T>(List<T> elements, int page) where T : GridElement
	{
		// Recomputed on every fill, e.g. 2 rows by 3 columns with 13 items give pages 0 to 2; with
		// no items the integer division gives 0.
		_maxPage = (_dataSource.Count - 1) / (gridRows * gridCols);
		_page = Mathf.Clamp(_page, 0, _maxPage);
		
		var dataIndex = page * gridRows * gridCols;
		
		foreach (T gridElement in elements)
		{
			var index = dataIndex;
			// Negative indices wrap too, e.g. page -1 with 13 items starts at -6, which maps to 7;
			// with a single item there is no wrap, so only index 0 is shown.
			if(_dataSource.Count > 1) index = ((dataIndex % _dataSource.Count) + _dataSource.Count) % _dataSource.Count;
			
			if (index < _dataSource.Count && index >= 0)
			{
				gridElement.gameObject.SetActive(true);
				// The element receives the unwrapped index while showing the wrapped data.
				gridElement.UpdateElement(dataIndex, _dataSource[index]);
			}
			else
			{
				gridElement.gameObject.SetActive(false);
			}
			
			dataIndex++;
		}
	}

	// 	GESTURES
	#region Finger Gestures

	protected override void FingerGestures_OnFingerDragMove(int fingerIndex, Vector2 fingerPos, Vector2 delta)
	{
		// Input is ignored with a single page, while a page slide runs, outside a drag, or during
		// a tutorial.
		if (_maxPage == 0 || scrolling || !dragging || Managers.Tutorial.InTutorial)
			return;
		
		Vector3 position;
		if (isElementScaling)
		{
			position = ScreenUtil.ToWorldPos(fingerPos);
			// Vertical movement beyond ElementScaling.MaxDrag cancels the pressed button.
			if (Mathf.Abs(position.y - _startFinger.y) > ElementScaling.MaxDrag)
			{
				CancelButtonPress();
			}
		}

		var swipePos = ScreenUtil.ToWorldPos(fingerPos);
		var diff = swipePos - (Vector3)_startFinger;
		diff.z = 0;

		// Movement is locked to the list's axis and snapped to whole units.
		if (isListVerticle)
		{
			diff.x = 0;
		}
		else
		{
			diff.y = 0;
		}

		this.transform.localPosition = (_startPos + diff).ToWholeVector();
	}

	protected override void FingerGestures_OnFingerDragEnd(int fingerIndex, Vector2 fingerPos)
	{
		if (scrolling || !dragging || Managers.Tutorial.InTutorial)
			return;
		
		dragging = false;

		var p = ScreenUtil.ToWorldPos(fingerPos);
		
		if (isListVerticle)
		{
			// A swipe must pass 50 world units from the start point; shorter drags only slide
			// back.
			if (p.y - 50f > _startFinger.y)
			{
				_direction = FingerGestures.SwipeDirection.Up;
			}
			else if (p.y + 50f < _startFinger.y)
			{
				_direction = FingerGestures.SwipeDirection.Down;
			}
			else
			{
				_direction = FingerGestures.SwipeDirection.None;
			}
		}
		else
		{
			if(p.x - 50f > _startFinger.x)
			{
				_direction = FingerGestures.SwipeDirection.Right;
			}
			else if(p.x + 50f < _startFinger.x)
			{
				_direction = FingerGestures.SwipeDirection.Left;
			}
			else
			{
				_direction = FingerGestures.SwipeDirection.None;
			}
		}

		if (_direction == FingerGestures.SwipeDirection.Left || _direction == FingerGestures.SwipeDirection.Up)
		{
			if (_maxPage >= 1)
			{
				var localPosition = this.transform.localPosition;
				// The grid jumps one page offset before the page changes, then tweens back to
				// _startPos over half a second.
				this.transform.localPosition = new Vector3(localPosition.x + _offset.x, localPosition.y + _offset.y, _startPos.z);
				OnNextArrow();
			}
			else
			_direction = FingerGestures.SwipeDirection.None; // this shouldn't happen here, but just in case
		}
		if (_direction == FingerGestures.SwipeDirection.Right || _direction == FingerGestures.SwipeDirection.Down)
		{
			if (_maxPage >= 1)
			{
				var localPosition = this.transform.localPosition;
				this.transform.localPosition = new Vector3(localPosition.x - _offset.x, localPosition.y - _offset.y, _startPos.z);
				OnPrevArrow();
			}
			else
			_direction = FingerGestures.SwipeDirection.None; // this shouldn't happen here, but just in case
		}

		var iTweenArguments = new Hashtable();
		iTweenArguments.Add("position", _startPos);
		iTweenArguments.Add("isLocal", true);
		iTweenArguments.Add("time", 0.5);
		iTweenArguments.Add ("easetype", "easeOutQuad");
		iTweenArguments.Add("oncomplete", "OnMoveComplete");
		
		iTween.MoveTo(gameObject, iTweenArguments);
		
		// Both drag handlers return early while scrolling is set.
		scrolling = true;
	}
	
	//This is for wrap-around!
	public override void OnPrevArrow()
	{
		int pages = _maxPage + 1;
		// Adding the page count keeps the modulo non-negative, e.g. with 3 pages, page 0 goes to
		// 2.
		SetPage((_page - 1 + pages) % pages);
	}
	
	public override void OnNextArrow()
	{
		int pages = _maxPage + 1;
		// E.g. with 3 pages, page 2 goes to 0.
		SetPage((_page + 1) % pages);
	}

	#endregion Finger Gestures
}
