/*
 * Sets one log channel's verbosity, for SetAllChannelLogLevel.
 */
using System;
using System.Reflection;

namespace DorvaDex
{
	public partial class LogHelper
	{
		/// <summary>
		/// Sets _Log&lt;channel&gt;.Verbosity; a type that is no channel is left alone.
		/// </summary>
		public static void ChannelLogLevel(Type channel, LogLevel level)
		{
			for (Type t = channel; t != null; t = t.BaseType)
			{
				if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(_Log<>))
				{
					t.GetField("Verbosity", BindingFlags.Public | BindingFlags.Static).SetValue(null, level);
					return;
				}
			}
		}
	}
}
