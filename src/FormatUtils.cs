/*
 * Times written for the player, in the game's localized formats.
 */
using System;
using DorvaDex;

public static class FormatUtils
{
	/// <summary>
	/// The two largest units of a duration in seconds, e.g. "2d 3h", "5m 10s", "42s"; 0 below zero.
	/// </summary>
	public static string TimeConcise(long seconds)
	{
		seconds = Math.Max(0, seconds);
		long days = seconds / 86400, hours = seconds / 3600 % 24, minutes = seconds / 60 % 60;
		LocalizationManager text = AbstractManagers.Localization;
		if (days > 0)
		{
			return text.FormatLookup(LocalizationKeys.CLIENT_FMT_TIME_D_H, days, hours);
		}
		if (hours > 0)
		{
			return text.FormatLookup(LocalizationKeys.CLIENT_FMT_TIME_H_M, hours, minutes);
		}
		if (minutes > 0)
		{
			return text.FormatLookup(LocalizationKeys.CLIENT_FMT_TIME_M_S, minutes, seconds % 60);
		}
		return text.FormatLookup(LocalizationKeys.CLIENT_FMT_TIME_S, seconds);
	}
}
