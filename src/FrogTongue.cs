/*
 * Draws a wavy line from this object's starting local position to its current one, rebuilt every
 * physics step with a sideways sine wave that grows with distance from the start;
 * OnProjectileComplete tweens the tip back toward the start.
 */
using UnityEngine;

public class FrogTongue : MonoBehaviour
{

	public LineRenderer tongue;
	public int lengthOfLineRenderer = 10;
	private Vector3 startPosition;

	[SerializeField]
	private float SinDelta = 1f;
	[SerializeField]
	private float SinSpeed = 1f;
	[SerializeField]
	private AnimationCurve SinEffector = new AnimationCurve(new Keyframe(75f, 0f), new Keyframe(150f, 1f));

	// Use this for initialization
	void Start()
	{
		tongue.SetVertexCount(lengthOfLineRenderer);
		startPosition = transform.localPosition;
	}

	void FixedUpdate()
	{
		// Perpendicular to the tongue in the XY plane; it is zero while the tip sits at the start,
		// so no wave appears then.
		Vector3 direction = Vector3.Cross(transform.localPosition - startPosition, Vector3.back).normalized;

		Vector3 localPos = Vector3.zero;
		var sinEffect = 0f;
		var progress = 0f;
		for (int i = 0; i < lengthOfLineRenderer; i++)
		{
			// Runs from 0 to 1 along the line; with 10 points, i = 3 gives 3/9 ≈ 0.33, and at
			// least two points are needed.
			progress = (float)i / (float)(lengthOfLineRenderer - 1);
			localPos = Vector3.Lerp(startPosition, transform.localPosition, progress);
			localPos = new Vector3(localPos.x, localPos.y, startPosition.z);

			// The default curve gives no wave at 75 units from the start and full wave at 150.
			sinEffect = SinEffector.Evaluate((localPos - startPosition).magnitude);
			localPos = localPos + direction * SinDelta * sinEffect * Mathf.Sin(progress * 2f * Mathf.PI + Time.timeSinceLevelLoad * SinSpeed);
			tongue.SetPosition(i, transform.parent.TransformPoint(localPos));
		}

		// The last two points overwrite the wavy ones so the line ends straight along the tongue on
		// the tip itself.
		tongue.SetPosition(lengthOfLineRenderer - 2, Vector3.Lerp(transform.parent.TransformPoint(startPosition), transform.position, .98f));
		tongue.SetPosition(lengthOfLineRenderer - 1, transform.position);

	}

	public void OnProjectileComplete()
	{

		var speed = Managers.Player.CombatSpeedSetting;

		// Targets the line's second vertex, so the tip pulls back almost to the start.
		Vector3 localPos = Vector3.Lerp(startPosition, transform.localPosition, 1f / (float)(lengthOfLineRenderer - 1));
		localPos = new Vector3(localPos.x, localPos.y, startPosition.z);
		localPos = transform.parent.TransformPoint(localPos);


		iTween.MoveTo(gameObject, iTween.Hash(
			"name", "OnProjectileComplete",
			"position", localPos,
			"time", .3f / speed,
			"delay", .2f / speed
		));
	}
}
