/*
 * A drop target: something that takes a dragged data object and may give the point it snaps to.
 */
using UnityEngine;

public interface IReceiveDataObject
{
	bool ReceiveDataObject(DorvaDex.Data.DataObject data, GameObject obj);
	Vector3? GetDropTarget(DorvaDex.Data.DataObject data);
}
