/*
 * A bar filled to its value out of its capacity: the Fill's x scale is the share. When animated,
 * the bar moves to a new value at Speed shares a second; else it snaps to it.
 */
using UnityEngine;

public class GaugeBar : MonoBehaviour
{
	public Transform Fill;
	public bool Animate = true;
	public float Capacity = 1f;
	public float Speed = 1f;

	public float Value { get; private set; }

	float _shown;

	float Share
	{
		get { return Capacity > 0f ? Mathf.Clamp01(Value / Capacity) : 0f; }
	}

	public void SetValue(float value)
	{
		Value = value;
		if (!Animate)
		{
			_shown = Share;
		}
		Show();
	}

	void Update()
	{
		_shown = Mathf.MoveTowards(_shown, Share, Speed * Time.deltaTime);
		Show();
	}

	void Show()
	{
		Vector3 scale = Fill.localScale;
		Fill.localScale = new Vector3(_shown, scale.y, scale.z);
	}
}
