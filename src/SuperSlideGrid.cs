/*
 * A row of cells that slides: one cell (a copy of ElementPrefab, made as needed) for each item of
 * its data, ElementWidth apart, each showing the item of its index; the row slides to put a cell
 * at the grid's place.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DorvaDex.Data;

public class SuperSlideGrid : MonoBehaviour
{
	public GridElement ElementPrefab;
	public float ElementWidth = 1f;
	/// <summary>
	/// The row of cells, moved by a slide.
	/// </summary>
	public Transform Content;

	readonly List<GridElement> _elements = new List<GridElement>();
	List<DataObject> _data = new List<DataObject>();

	public void RefreshData(List<DataObject> data)
	{
		_data = data;
		ForceUpdate();
	}

	/// <summary>
	/// Shows the data again in the cells; the cells past it are hidden.
	/// </summary>
	public void ForceUpdate()
	{
		while (_elements.Count < _data.Count)
		{
			GridElement element = Instantiate(ElementPrefab, Content);
			element.transform.localPosition = new Vector3(_elements.Count * ElementWidth, 0f, 0f);
			_elements.Add(element);
		}
		for (int i = 0; i < _elements.Count; i++)
		{
			_elements[i].gameObject.SetActive(i < _data.Count);
			if (i < _data.Count)
			{
				_elements[i].UpdateElement(i, _data[i]);
			}
		}
	}

	/// <summary>
	/// Slides the row over the time so that the cell of the index stands at the grid's place; with
	/// clamp an index out of the data is taken as the nearest cell.
	/// </summary>
	public void slideToElement(int index, float time, bool clamp)
	{
		if (clamp)
		{
			index = Mathf.Clamp(index, 0, Mathf.Max(0, _data.Count - 1));
		}
		StopAllCoroutines();
		StartCoroutine(Slide(new Vector3(-index * ElementWidth, Content.localPosition.y, Content.localPosition.z), time));
	}

	IEnumerator Slide(Vector3 to, float time)
	{
		Vector3 from = Content.localPosition;
		for (float t = 0f; t < time; t += Time.deltaTime)
		{
			Content.localPosition = Vector3.Lerp(from, to, t / time);
			yield return null;
		}
		Content.localPosition = to;
	}

	/// <summary>
	/// The cells that show data.
	/// </summary>
	public IEnumerable<GridElement> getElements()
	{
		return _elements.Take(_data.Count);
	}
}
