/*
 * Transform helpers: Identity puts a transform at its parent's place, turn and size.
 */
using UnityEngine;

public static class TransformExtensions
{
	public static void Identity(this Transform transform)
	{
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.identity;
		transform.localScale = Vector3.one;
	}
}
