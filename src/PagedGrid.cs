/*
 * A grid of a page of cells (its child GridElements): each cell shows the item of its index, and
 * the cells past the data are hidden.
 */
using System.Collections.Generic;
using UnityEngine;
using DorvaDex.Data;

public class PagedGrid : MonoBehaviour
{
	public void RefreshData(List<DataObject> data)
	{
		GridElement[] elements = GetComponentsInChildren<GridElement>(true);
		for (int i = 0; i < elements.Length; i++)
		{
			elements[i].gameObject.SetActive(i < data.Count);
			if (i < data.Count)
			{
				elements[i].UpdateElement(i, data[i]);
			}
		}
	}
}
