using DorvaDex;
using UnityEngine;
using US = UnityEngine.Debug;
using System.Diagnostics;
using System;
#if UNITY_EDITOR
using UnityEditor;
#endif

namespace DorvaDex
{
	public partial class MilaNex
	{
		[Serializable]
		public struct LocalPref_bool
		{
			private string _prefUniqueName;
			private bool _defaultValue;
			private string key { get { return Application.dataPath + "/" + _prefUniqueName; } }

			public LocalPref_bool(string prefUniqueName, bool defaultValue)
			{
				_prefUniqueName = prefUniqueName;
				_defaultValue = defaultValue;
			}

			public string Name { get { return _prefUniqueName; } }

			public bool Value
			{
				get { return _defaultValue; }
				set { }
			}

			public static implicit operator bool(LocalPref_bool pref)
			{
				return pref.Value;
			}
		}

		[Serializable]
		public class LocalPref_string
		{
		}
	}
}
