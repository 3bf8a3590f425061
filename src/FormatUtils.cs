/*
 * Times written for the player, in the game's localized formats.
 */
using System;
using System.Globalization;
using DorvaDex;

public static class FormatUtils
{
	static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	/// <summary>
	/// The two largest units of a duration in seconds, e.g. "2d 3h", "5m 10s", "42s"; 0 below zero.
	/// </summary>
	public static string TimeConcise(long seconds)
	{
		seconds = Math.Max(0, seconds);
		long days = seconds / 86400, hours = seconds / 3600 % 24, minutes = seconds / 60 % 60;
		LocalizationManager localization = AbstractManagers.Localization;
		if (days > 0)
		{
			return localization.FormatLookup(LocalizationKeys.CLIENT_FMT_TIME_D_H, days, hours);
		}
		if (hours > 0)
		{
			return localization.FormatLookup(LocalizationKeys.CLIENT_FMT_TIME_H_M, hours, minutes);
		}
		if (minutes > 0)
		{
			return localization.FormatLookup(LocalizationKeys.CLIENT_FMT_TIME_M_S, minutes, seconds % 60);
		}
		return localization.FormatLookup(LocalizationKeys.CLIENT_FMT_TIME_S, seconds);
	}

	/// <summary>
	/// Every unit of a duration from the largest present, e.g. "1d 2h 3m 4s", "5m 10s"; 0 below zero.
	/// </summary>
	public static string TimeFull(long seconds)
	{
		seconds = Math.Max(0, seconds);
		long days = seconds / 86400, hours = seconds / 3600 % 24, minutes = seconds / 60 % 60;
		LocalizationManager localization = AbstractManagers.Localization;
		if (days > 0)
		{
			return localization.FormatLookup(LocalizationKeys.CLIENT_FMT_TIME_D_H_M_S, days, hours, minutes, seconds % 60);
		}
		if (hours > 0)
		{
			return localization.FormatLookup(LocalizationKeys.CLIENT_FMT_TIME_H_M_S, hours, minutes, seconds % 60);
		}
		return TimeConcise(seconds);
	}

	/// <summary>
	/// The largest unit of a duration alone, e.g. "2d", "3h", "5m", "42s"; 0 below zero.
	/// </summary>
	public static string TimeBallpark(long seconds)
	{
		seconds = Math.Max(0, seconds);
		LocalizationManager localization = AbstractManagers.Localization;
		if (seconds >= 86400)
		{
			return localization.FormatLookup(LocalizationKeys.CLIENT_FMT_TIME_D, seconds / 86400);
		}
		if (seconds >= 3600)
		{
			return localization.FormatLookup(LocalizationKeys.CLIENT_FMT_TIME_H, seconds / 3600);
		}
		if (seconds >= 60)
		{
			return localization.FormatLookup(LocalizationKeys.CLIENT_FMT_TIME_M, seconds / 60);
		}
		return localization.FormatLookup(LocalizationKeys.CLIENT_FMT_TIME_S, seconds);
	}

	/// <summary>
	/// A moment in game-time seconds (UTC) in a date format, e.g. "MMM d HH:mm" gives "Mar 5 14:30".
	/// </summary>
	public static string DateTimeDigital(long seconds, string format)
	{
		return UnixEpoch.AddSeconds(seconds).ToString(format, CultureInfo.InvariantCulture);
	}
}
