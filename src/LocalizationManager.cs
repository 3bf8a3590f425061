/*
 * Looks up the game's texts by key in the table Resources/Localization (a JSON object of key to
 * text). An unknown key gives itself back. Text meshes show their localization keys through it.
 * GetMonthName names the month of the game time.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalizationManager : BasicManager
{
	Dictionary<string, string> _table = new Dictionary<string, string>();

	public override void PreInit()
	{
		tk2dTextMesh.Lookup = Lookup;
		TextAsset table = Resources.Load<TextAsset>("Localization");
		if (table != null)
		{
			_table = new JSONObject(table.text).ToDictionary();
		}
	}

	public string Lookup(string key)
	{
		string text;
		if (key != null && _table.TryGetValue(key, out text))
		{
			return text;
		}
		return key;
	}

	public string FormatLookup(string key, params object[] args)
	{
		return string.Format(Lookup(key), args);
	}

	/// <summary>
	/// The name of this month, game time.
	/// </summary>
	public string GetMonthName()
	{
		return FormatUtils.DateTimeDigital(DorvaDex.AbstractManagers.GameTime.seconds, "MMMM");
	}
}
