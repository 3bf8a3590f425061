/*
 * One cell of a grid: the grid hands it the index and the item of the data it shows.
 */
using UnityEngine;
using DorvaDex.Data;

public class GridElement : MonoBehaviour
{
	protected int _index;

	public virtual void UpdateElement(int index, DataObject data)
	{
		_index = index;
	}
}
