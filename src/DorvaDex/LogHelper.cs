/*
 * Routes log messages by severity to the Unity console and an optional log file. Channels are
 * types deriving from _Log<Channel>. Each channel filters by its own Verbosity, prefixes its name
 * and hands a deferred message builder to WriteLog, which checks the console threshold and the
 * file threshold separately. UnityLogHandler sends Unity's own messages to the same file using
 * only the file threshold. Most channel methods are Conditional, so their calls vanish outside
 * DEBUG_BUILD or UNITY_EDITOR, while the integer-code overloads always record into ErrorReporting
 * instead.
 */
using UnityEngine;
//replace with unity debug to mock off log fuctions
using US = UnityEngine.Debug;
using System.Diagnostics;
using System;


namespace DorvaDex
{
	public partial class LogHelper
	{
		/// <summary>
		/// Lower values are more severe, and every filter passes a message whose level is less than
		/// or equal to the threshold. A threshold of Warn (3) lets Exception, Error and Warn
		/// through and drops Info (4) and Spam (5).
		/// </summary>
		public enum LogLevel
		{
			Off = 0,
			Exception = 1,
			Error = 2,
			Warn = 3,
			Info = 4,
			Spam = 5,
		}

		/// <summary>
		/// Applies ChannelLogLevel to every public nested type declared on SLog.
		/// </summary>
		public static void SetAllChannelLogLevel(LogLevel level)
		{
			foreach (Type channel in typeof(SLog).GetNestedTypes())
			{
				ChannelLogLevel(channel, level);
			}
		}

		/// <summary>
		/// The message arrives as a delegate so the string is built only when a sink accepts it. It
		/// is invoked once for the console and again for the file, so writing to both builds it
		/// twice.
		/// </summary>
		public static void WriteLog(LogLevel level, Func<string> message, UnityEngine.Object context)
		{
			if (level <= SLog.ConsoleVerbosity)
			{
				// Info and Spam share plain Log, Exception shares LogError with Error, and a level
				// of Off reaches no console call.
				switch (level)
				{
				case LogLevel.Info:
				case LogLevel.Spam:
					US.Log(message(), context);
					break;
				case LogLevel.Warn:
					US.LogWarning(message(), context);
					break;
				case LogLevel.Exception:
				case LogLevel.Error:
					US.LogError(message(), context);
					break;
				}
			}
			// File output needs a non-null SLog._logFilePath and is decided independently of the
			// console threshold.
			if (SLog._logFilePath != null && level <= SLog.LogFileLevel)
			{
				WriteLogToFile(message());
			}
		}

		public static void WriteLogToFile(string message)
		{
			// Each call opens the file, appends one newline-terminated line and closes it.
			System.IO.File.AppendAllText(SLog._logFilePath, message + "\n");
		}

		/// <summary>
		/// Error, assert and exception messages get the stack trace appended directly after the
		/// text. A LogType outside the listed cases keeps level Off (0), which passes every file
		/// threshold.
		/// </summary>
		public static void UnityLogHandler(string message, string stackTrace, LogType logType)
		{
			LogLevel level = LogLevel.Off;
			string text = message;
			switch (logType)
			{
			case LogType.Log:
				level = LogLevel.Info;
				break;
			case LogType.Warning:
				level = LogLevel.Warn;
				break;
			case LogType.Error:
				level = LogLevel.Error;
				text += stackTrace;
				break;
			case LogType.Assert:
				level = LogLevel.Exception;
				text += stackTrace;
				break;
			case LogType.Exception:
				level = LogLevel.Exception;
				text += stackTrace;
				break;
			}
			if (SLog._logFilePath != null && level <= SLog.LogFileLevel)
			{
				WriteLogToFile(text);
			}
		}
	}

	/// <summary>
	/// The type parameter is the deriving channel class itself, so each channel gets its own copy
	/// of the static Verbosity and its own name for the prefix.
	/// </summary>
	public class _Log<Channel> where Channel : _Log<Channel>
	{
		/// <summary>
		/// Spam (5) is the least severe level, so a new channel filters nothing until this is
		/// lowered.
		/// </summary>
		public static LogHelper.LogLevel Verbosity = LogHelper.LogLevel.Spam;
		
		private static void Log(LogHelper.LogLevel level, string msg, UnityEngine.Object context = null)
		{
			if (level <= Verbosity) {
				// A channel class named Net logging "ready" produces "#[Net] ready". The channel
				// check runs here, before the global thresholds in WriteLog.
				LogHelper.WriteLog(level, () => {return String.Format("#[{0}] {1}", typeof(Channel).Name, msg);}, context);
			}
		}
		
		private static void LogFormat(LogHelper.LogLevel level, UnityEngine.Object context, string msg, params object[] args)
		{
			// Formatting runs before the verbosity check, so the arguments are converted even when
			// the message is dropped.
			Log(level, string.Format(msg, args), context);
		}

		#region SPAM LEVEL LOGGING

		/// <summary>
		/// Calls to Conditional methods, including evaluation of their arguments, are removed at
		/// compile time unless DEBUG_BUILD or UNITY_EDITOR is defined for the calling code.
		/// </summary>
		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void Spam(string msg, UnityEngine.Object context = null)
		{
			Log(LogHelper.LogLevel.Spam, msg, context);
		}

		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void Spam(bool condition, string msg, UnityEngine.Object context = null)
		{
			if (condition) Spam(msg, context);
		}
			
		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void Info(string msg, UnityEngine.Object context = null)
		{
			Log(LogHelper.LogLevel.Info, msg, context);
		}

		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void Info(bool condition, string msg, UnityEngine.Object context = null)
		{
			if (condition) Info(msg, context);
		}

		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void Warn(string msg, UnityEngine.Object context = null)
		{
			Log(LogHelper.LogLevel.Warn, msg, context);
		}

		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void Warn(bool condition, string msg, UnityEngine.Object context = null)
		{
			if (condition) Warn(msg, context);
		}

		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void Error(string msg, UnityEngine.Object context = null)
		{
			Log(LogHelper.LogLevel.Error, msg, context);
		}

		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void Error(bool condition, string msg, UnityEngine.Object context = null)
		{
			if (condition) Error(msg, context);
		}
		
		/// <summary>
		/// This overload is not Conditional: it runs in every build and only records into
		/// ErrorReporting, writing nothing to the console or file.
		/// </summary>
		public static void Error(int code, int intData, string stringData)
		{
            ErrorReporting.ReportError(code, intData, stringData);
		}

		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void Exception(string msg, Exception ex, UnityEngine.Object context = null)
		{
			// Produces "msg. ", a newline, then "Exception TypeName: " followed by ex.ToString(),
			// which itself includes the type, message and stack trace.
			Log(LogHelper.LogLevel.Exception, String.Format("{0}. \nException {1}: {2}", msg, ex.GetType().Name, ex.ToString()), context);
		}
		
		#endregion


		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void SpamFormat(string msg, params object[] args)
		{
			LogFormat(LogHelper.LogLevel.Spam, null, msg, args);
		}

		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void SpamFormat(UnityEngine.Object context, string msg, params object[] args)
		{
			LogFormat(LogHelper.LogLevel.Spam, context, msg, args);
		}

		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void SpamFormat(bool condition, string msg, params object[] args)
		{
			if (condition) SpamFormat(msg, args);
		}

		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void SpamFormat(bool condition, UnityEngine.Object context, string msg, params object[] args)
		{
			if (condition) SpamFormat(context, msg, args);
		}

		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void InfoFormat(string msg, params object[] args)
		{
			LogFormat(LogHelper.LogLevel.Info, null, msg, args);
		}

		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void InfoFormat(bool condition, string msg, params object[] args)
		{
			if (condition) InfoFormat(msg, args);
		}

		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void InfoFormat(UnityEngine.Object context, string msg, params object[] args)
		{
			LogFormat(LogHelper.LogLevel.Info, context, msg, args);
		}

		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void InfoFormat(bool condition, UnityEngine.Object context, string msg, params object[] args)
		{
			if (condition) InfoFormat(context, msg, args);
		}

		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void WarnFormat(string msg, params object[] args)
		{
			LogFormat(LogHelper.LogLevel.Warn, null, msg, args);
		}

		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void WarnFormat(bool condition, string msg, params object[] args)
		{
			if (condition) WarnFormat(msg, args);
		}

		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void WarnFormat(UnityEngine.Object context, string msg, params object[] args)
		{
			LogFormat(LogHelper.LogLevel.Warn, context, msg, args);
		}

		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void WarnFormat(bool condition, UnityEngine.Object context, string msg, params object[] args)
		{
			if (condition) WarnFormat(context, msg, args);
		}

		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void ErrorFormat(string msg, params object[] args)
		{
			LogFormat(LogHelper.LogLevel.Error, null, msg, args);
		}

		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void ErrorFormat(bool condition, string msg, params object[] args)
		{
			if (condition) ErrorFormat(msg, args);
		}

		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void ErrorFormat(UnityEngine.Object context, string msg, params object[] args)
		{
			LogFormat(LogHelper.LogLevel.Error, context, msg, args);
		}

		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void ErrorFormat(bool condition, UnityEngine.Object context, string msg, params object[] args)
		{
			if (condition) ErrorFormat(context, msg, args);
		}
		
		/// <summary>
		/// Like Error(int, int, string), this runs in every build, and only stringData is used as
		/// the format string.
		/// </summary>
		public static void ErrorFormat(int code, int intData, string stringData, params object[] args)
		{
			ErrorReporting.ReportError(code, intData, String.Format(stringData, args));
		}

		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
		public static void ExceptionFormat (UnityEngine.Object context, string msg, System.Exception ex, params object[] args)
		{
			// msg is formatted with args first, then wrapped the same way as Exception.
			Log(LogHelper.LogLevel.Exception, String.Format("{0}. \nException {1}: {2}", string.Format(msg, args), ex.GetType().Name, ex.ToString()), context);
		}

		[Conditional("DEBUG_BUILD"), Conditional("UNITY_EDITOR")]
        public static void ExceptionFormat(string msg, System.Exception ex, params object[] args)
		{
            Log(LogHelper.LogLevel.Exception, String.Format("{0}. \nException {1}: {2}", string.Format(msg, args), ex.GetType().Name, ex.ToString()), null);
		}
	
    }
}
