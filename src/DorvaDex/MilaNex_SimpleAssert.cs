using DorvaDex;
using UnityEngine;
using US = UnityEngine.Debug;
using System.Diagnostics;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif

namespace DorvaDex
{
	public partial class MilaNex
	{
		public const string ASSERT_EVENT = "ASSERT_EVENT";

		private static HashSet<string> IgnoredAsserts;
		private static HashSet<string> DisabledAsserts;

		public static int DisabledAssertCount
		{
			get { return 0; }
		}
		
		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void Assert_DebuggerSafe(bool assertionTest, string message = "", UnityEngine.Object context = null)
		{
			if(!Debugger.IsAttached)
			{
				Assert(assertionTest, message, context);
			}
		}

		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void Assert(bool assertionTest, string message = "", UnityEngine.Object context = null)
		{
			if (assertionTest) return;

			string stackTrace = Environment.StackTrace;

			if(IgnoredAsserts != null && IgnoredAsserts.Contains(message + stackTrace)) return;
			if(DisabledAsserts != null && DisabledAsserts.Contains(stackTrace.Split('\n')[2])) return;

			Messenger<string, System.Action<int>>.Broadcast(ASSERT_EVENT, message, (result) => { });
		}
		
		public static int _DisplayAssertDialog(string message)
		{
			return 0;
		}
		
		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void HandleDialogResult(int buttonIndex, string message, string stackTrace, UnityEngine.Object context)
		{
			switch (buttonIndex)
			{
			case 0: 
				break;
			case 1:
				if (IgnoredAsserts == null) IgnoredAsserts = new HashSet<string>();
				IgnoredAsserts.Add(message + stackTrace);
				message = "***IGNORED*** " + message;
				break;
			case 2:
				if (DisabledAsserts == null) DisabledAsserts = new HashSet<string>();
				DisabledAsserts.Add(stackTrace.Split('\n')[2]);
				message = "***DISABLED*** " + message;
				break;
			default: break;
			}
		}
		
		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void GTFO(bool assertionTest, string message = "", UnityEngine.Object context = null)
		{
			if (!assertionTest) 
			{
				throw new System.Exception("GTFO: " + message);
			}
		}	
	}
}
