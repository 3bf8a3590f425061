using UnityEngine;

public class Hover : MonoBehaviour
{

	private Vector3 originalPos;

	public float speed = 2f;
	public float amplitude = 1f;

	public float timeOffset = -1f;

	// Use this for initialization
	void Start()
	{
		originalPos = transform.localPosition;
		// A negative offset picks a random phase, so several hovering objects don't bob in step.
		if (timeOffset < 0f) timeOffset = Random.Range(0f, Mathf.PI);
	}

	// Update is called once per frame
	void Update()
	{
		transform.localPosition = originalPos + Vector3.up * amplitude * Mathf.Sin(speed * Time.time + timeOffset);
	}
}
