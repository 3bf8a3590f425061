/*
 * Defines named log categories and forwards every engine log message to the shared log helper. The
 * static constructor registers that handler a single time. Assigning a file path starts a new
 * session banner in the log.
 */
using UnityEngine;
using System;
using DorvaDex;
using static DorvaDex.LogHelper;

public class SLog {
  /// <summary>
  /// Runs once, on first access to SLog's own static members; using a nested category alone does
  /// not trigger it.
  /// </summary>
  static SLog() {
		_logCallback = DorvaDex.LogHelper.UnityLogHandler;
		Application.logMessageReceived += _logCallback;
  }

  public static string LogFilePath {
    set {
      _logFilePath = value;
      DorvaDex.LogHelper.WriteLogToFile($"\n********** Begin Log Session {DateTime.Now} **********");
    }
  }

  public static string _logFilePath;
  public static LogHelper.LogLevel LogFileLevel;
  public static LogHelper.LogLevel ConsoleVerbosity = LogHelper.LogLevel.Spam;

  private static Application.LogCallback _logCallback;

	/// <summary>
	/// Each category passes itself to _Log&lt;T&gt;, so every category is a distinct closed generic
	/// type.
	/// </summary>
	public class IronSource : _Log<SLog.IronSource> { }
	public class Assets : _Log<SLog.Assets> { public const int BUNDLE_NOT_FOUND = ErrorReporting.Code.ASSET_BUNDLE_ERROR; }
	public class Build : _Log<SLog.Build> { }
	public class Default : _Log<SLog.Default> { }
	public class Manager : _Log<SLog.Manager> { }
	public class Network : _Log<SLog.Network> { }
	public class ServerData : _Log<SLog.ServerData> { }
	public class BelteRa : _Log<SLog.BelteRa> { }
	public class UI : _Log<SLog.UI> { }
	public class Unity : _Log<SLog.Unity> { }
	public class Unknown : _Log<SLog.Unknown> { }
}
