/*
 * Screen and world positions of the game's interface. Its camera is pixel perfect and centred on
 * the world's origin: one world unit is one screen pixel, and the screen's centre is (0, 0).
 */
using UnityEngine;

public static class ScreenUtil
{
	/// <summary>
	/// Whether the screen position is over the container's collider.
	/// </summary>
	public static bool IsOverContainer(GameObject container, Vector2 screenPos)
	{
		Collider area = container.GetComponent<Collider>();
		if (area == null)
		{
			return false;
		}
		Vector3 point = ToWorldPos(screenPos);
		point.z = area.bounds.center.z;
		return area.bounds.Contains(point);
	}

	public static Vector3 ToWorldPos(Vector2 screenPos)
	{
		return new Vector3(screenPos.x - Screen.width * 0.5f, screenPos.y - Screen.height * 0.5f, 0f);
	}

	/// <summary>
	/// The position rounded to whole units, so sprites sit on whole pixels.
	/// </summary>
	public static Vector3 ToWholeVector(Vector3 v)
	{
		return new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z));
	}
}
