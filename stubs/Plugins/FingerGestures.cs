// Stand-in of the FingerGestures input plug-in: its static drag events. There is no touch screen
// here, so the host or a test raises them with the Raise methods.
using UnityEngine;

public static class FingerGestures
{
	public delegate void FingerDragBeginEventHandler(int fingerIndex, Vector2 fingerPos, Vector2 startPos);
	public delegate void FingerDragMoveEventHandler(int fingerIndex, Vector2 fingerPos, Vector2 delta);
	public delegate void FingerDragEndEventHandler(int fingerIndex, Vector2 fingerPos);

	public static event FingerDragBeginEventHandler OnFingerDragBegin;
	public static event FingerDragMoveEventHandler OnFingerDragMove;
	public static event FingerDragEndEventHandler OnFingerDragEnd;

	public static void RaiseDragBegin(int fingerIndex, Vector2 fingerPos, Vector2 startPos)
	{
		OnFingerDragBegin?.Invoke(fingerIndex, fingerPos, startPos);
	}

	public static void RaiseDragMove(int fingerIndex, Vector2 fingerPos, Vector2 delta)
	{
		OnFingerDragMove?.Invoke(fingerIndex, fingerPos, delta);
	}

	public static void RaiseDragEnd(int fingerIndex, Vector2 fingerPos)
	{
		OnFingerDragEnd?.Invoke(fingerIndex, fingerPos);
	}
}
