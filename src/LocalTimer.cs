/*
 * Calls a method of its object by name (private ones too) every Interval seconds once started, or
 * once only with RunOnce. Starting never calls it.
 */
using UnityEngine;

public class LocalTimer : MonoBehaviour
{
	public float Interval = 1f;
	public bool RunOnce;
	public string NotifyMethod;

	float _elapsed;

	public bool IsRunning { get; private set; }

	public void StartTimer()
	{
		_elapsed = 0f;
		IsRunning = true;
	}

	public void StopTimer()
	{
		IsRunning = false;
	}

	void Update()
	{
		if (!IsRunning)
		{
			return;
		}
		_elapsed += Time.deltaTime;
		if (_elapsed >= Interval)
		{
			_elapsed -= Interval;
			IsRunning = !RunOnce;
			SendMessage(NotifyMethod);
		}
	}
}
