// Stand-in of the iTween plug-in: a component that tweens over frames (linear) and calls its
// onupdate and oncomplete methods by name on the target, as the plug-in does with SendMessage.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable _args;
	float _elapsed;
	bool _isMove;
	Vector3 _from;
	Vector3 _to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween._args = args;
		// Only numbers are read from "from" and "to" here; iTween's ValueTo also tweens Vector2,
		// Vector3, Color and Rect values.
		tween._from = new Vector3(System.Convert.ToSingle(args["from"]), 0f, 0f);
		tween._to = new Vector3(System.Convert.ToSingle(args["to"]), 0f, 0f);
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween._args = args;
		tween._isMove = true;
	}

	float Number(string key, float defaultValue)
	{
		return _args.ContainsKey(key) ? System.Convert.ToSingle(_args[key]) : defaultValue;
	}

	void Update()
	{
		float delay = Number("delay", 0f);
		float time = Number("time", 1f);
		bool starting = _elapsed <= delay;
		_elapsed += Time.deltaTime;
		if (_elapsed < delay)
		{
			return;
		}
		if (_isMove && starting)
		{
			_from = transform.position;
			// Only the "position" key is read, as a world-space Vector3; iTween's MoveTo also
			// takes x, y, z, path and islocal.
			_to = (Vector3)_args["position"];
		}
		float t = time <= 0f ? 1f : Mathf.Clamp01((_elapsed - delay) / time);
		Vector3 value = Vector3.Lerp(_from, _to, t);
		if (_isMove)
		{
			transform.position = value;
		}
		else if (_args.ContainsKey("onupdate"))
		{
			gameObject.SendMessage((string)_args["onupdate"], value.x, SendMessageOptions.DontRequireReceiver);
		}
		if (t >= 1f)
		{
			Destroy(this);
			if (_args.ContainsKey("oncomplete"))
			{
				gameObject.SendMessage((string)_args["oncomplete"], null, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
