/*
 * Runs lists of serialized function calls on this GameObject when a tracked server data value
 * differs from the copy saved in PlayerPrefs. On enable, it registers with the shared data manager
 * and responds at once if every trigger comparison passes. DataComparison decides whether the
 * listener acts at all. DataCondition compares the current value against the stored copy, saves
 * the new value and reports a result, and that result picks which call list runs.
 */
using UnityEngine;
using System.Collections.Generic;
using DorvaDex;
using DorvaDex.Data;

public class APIResponseListener : MonoBehaviour
{
	[SerializeField]
	string field;
	[SerializeField]
	List<DataComparison> triggerConditions;
	[SerializeField]
	DataCondition condition;
	[SerializeField]
	List<SerializedFunctionCall> onChange;
	[SerializeField]
	List<SerializedFunctionCall> onIncrease;
	[SerializeField]
	List<SerializedFunctionCall> onDecrease;
	[SerializeField]
	List<SerializedFunctionCall> onNoChange;

	public string Field
	{
		get { return field; }
	}

	void OnEnable ()
	{
		// Registration comes before the immediate check, so the data manager holds this listener
		// even when the trigger conditions fail right now.
		AbstractManagers.Data.AddListener (this);
		if (IsListening)
		{
			Respond ();
		}
	}

	void OnDisable()
	{
		AbstractManagers.Data.RemoveListener (this);
	}

	public bool IsListening
	{
		get
		{
			// True only when every comparison passes; an empty list passes, so such a listener
			// always responds.
			for (int i = 0; i < triggerConditions.Count; i++)
			{
				if (!triggerConditions [i].Evaluate ())
				{
					return false;
				}
			}

			return true;
		}
	}

	public void Respond ()
	{
		Debug.Log ("APIResponseListener");
		List<SerializedFunctionCall> responses = null;
		// Evaluating also writes the new value to PlayerPrefs, so a second call with unchanged
		// data selects onNoChange.
		switch (condition.Evaluate (field))
		{
		case DataCondition.Result.Changed:
			responses = onChange;
			break;
		case DataCondition.Result.Increased:
			responses = onIncrease;
			break;
		case DataCondition.Result.Decreased:
			responses = onDecrease;
			break;
		case DataCondition.Result.Unchanged:
			responses = onNoChange;
			break;
		}

		for (int i = 0; i < responses.Count; i++)
		{
			responses [i].Call (this.gameObject, false);
		}
	}

	void Execute(List<MonoBehaviour> actions)
	{
		for (int i = 0; i < actions.Count; i++) {
			(actions [i] as IAction).Execute ();
		}
	}

	[System.Serializable]
	class DataComparison 
	{
		enum Operator {Equal, Greater, GreaterOrEqual, LessOrEqual, Less}

		[SerializeField]
		string field;
		[SerializeField]
		Operator op;
		[SerializeField]
		string value;

		/// <summary>
		/// Equal compares text. The other operators read the value as an int and parse the
		/// configured value with int.Parse, so it must be an integer string. Example: Greater with
		/// "10" and a stored 12 gives true.
		/// </summary>
		public bool Evaluate()
		{
			switch (op) {
			case Operator.Equal:
				return AbstractManagers.Data.GetJSONData (field).StringValue == value;
			case Operator.Greater:
				return AbstractManagers.Data.GetJSONData (field).IntValue > int.Parse (value);
			case Operator.GreaterOrEqual:
				return AbstractManagers.Data.GetJSONData (field).IntValue >= int.Parse (value);
			case Operator.LessOrEqual:
				return AbstractManagers.Data.GetJSONData (field).IntValue <= int.Parse (value);
			case Operator.Less:
				return AbstractManagers.Data.GetJSONData (field).IntValue < int.Parse (value);
			}
			return false;
		}
	}

	[System.Serializable]
	class DataCondition 
	{
		public enum Type {String, Int, Float, Bool}
		public enum Result{Changed, Increased, Decreased, Unchanged}

		[SerializeField]
		Type type;
		[SerializeField]
		string field;

		public string Field
		{
			get { return field; }
		}

		public Result Evaluate(string parent)
		{
			if (string.IsNullOrEmpty(field))
			{
				return Result.Unchanged;
			}

			// The value is read at parent\field but saved under parent.field. Example: parent
			// player, field gold, stored 0 and new 50 gives Increased and saves 50 under
			// player.gold. A missing key counts as 0 or an empty string.
			string playerPrefKey = parent + "." + field;

			switch (type)
			{
			case Type.String:
				string newS = AbstractManagers.Data.GetJSONData (parent + @"\" + field).StringValue;
				string oldS = PlayerPrefs.GetString (playerPrefKey, string.Empty);
				if (oldS != newS)
				{
					PlayerPrefs.SetString (playerPrefKey, newS);
					return Result.Changed;
				}
				return Result.Unchanged;
			case Type.Int:
				int newI = AbstractManagers.Data.GetJSONData (parent + @"\" + field).IntValue;
				int oldI = PlayerPrefs.GetInt (playerPrefKey, 0);
				if (oldI != newI)
				{
					PlayerPrefs.SetInt (playerPrefKey, newI);
					return (oldI < newI) ? Result.Increased : Result.Decreased;
				}
				return Result.Unchanged;
			// Float and Bool always report Unchanged and store nothing.
			case Type.Float:
				return Result.Unchanged;
			case Type.Bool:
				return Result.Unchanged;
			}
			return Result.Unchanged;
		}
	}
}
