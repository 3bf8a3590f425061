/*
 * Holds error records in one static list shared by every caller. ReportError appends, JSONString
 * renders the list as a JSON array without clearing it, and PopErrors hands back a copy and
 * empties the list so PushErrors can put the records back later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DorvaDex;

namespace DorvaDex
{
	public class ErrorReporting
	{
		private struct ErrorData
		{
			public int code;
			public int intData;
			public string stringData;
			public override string ToString()
			{
				// Doubled braces are literal braces in String.Format, so code 2, intData 404 and
				// stringData "x" give {"code":2,"intData":404,"stringData":"x"}; stringData is
				// escaped as a JSON string.
				return String.Format("{{\"code\":{0},\"intData\":{1},\"stringData\":{2}}}", code, intData, Newtonsoft.Json.JsonConvert.ToString(stringData ?? string.Empty));
			}
		}
		private static List<ErrorData> reportedErrors = new List<ErrorData>();

		public class Code
		{
			public const int UNKNOWN = 0;
			public const int ASSET_BUNDLE_ERROR = 1;
			public const int NETWORK_ERROR = 2;
		}
		public static void ReportError(int code, int intData, string stringData)
		{
			reportedErrors.Add(new ErrorData(){code = code, intData = intData, stringData = stringData});
		}
		
		public static bool HasErrors {
			get {
				return reportedErrors.Count > 0;
			}
		}
		
		public static IList PopErrors()
		{
			List<ErrorData> errorsCopy = new List<ErrorData>();
			errorsCopy.AddRange(reportedErrors);
			reportedErrors.Clear();
			return errorsCopy;
		}
		
		public static void PushErrors(IList errors)
		{
			// Each element is cast to ErrorData, so only lists returned by PopErrors fit; any
			// other element type throws InvalidCastException.
			foreach (ErrorData error in errors) {
				reportedErrors.Add(error);
			}
		}
		
		public static string JSONString()
		{
			string[] errorStrings = new string[reportedErrors.Count];
			for (int i = 0; i < reportedErrors.Count; i++) {
				errorStrings[i] = reportedErrors[i].ToString();
			}
			// An empty list gives "[]".
			string fullString = String.Format("[{0}]", String.Join(",", errorStrings));
			return fullString;
		}
	}
}
