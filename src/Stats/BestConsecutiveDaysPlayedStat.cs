/*
 * Counts a streak of calendar days that each had a death event. The last day and the current
 * streak are stored in PlayerPrefs, and the stat keeps the longest streak.
 */
using System;
using Events;
using UnityEngine;
using System.Globalization;

namespace Stats
{
	public class BestConsecutiveDaysPlayedStat : Stat
	{
		private const string PrefsLastDayPlayed = "BestConsecutiveDaysPlayed.LastDayPlayed";

		const string PrefsConsecutiveDays = "BestConsecutiveDaysPlayed.ConsecutiveDays";

		public BestConsecutiveDaysPlayedStat() : base(StatsManager.BestConsecutiveDaysPlayedStatKey)
		{
			GameEvents.AddListener(DeathEvent.TYPE, OnGamePlayed);
		}

		private void OnGamePlayed(Events.Event obj)
		{
			// With nothing stored, the date defaults to DateTime.MinValue, so the first game
			// resets the streak and counts one.
			DateTime lastDayPlayed =
				DateTime.Parse(PlayerPrefs.GetString(PrefsLastDayPlayed,
					DateTime.MinValue.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);

			// Further deaths on the same day change nothing.
			if (lastDayPlayed.Equals(DateTime.Today))
			{
				return;
			}

			PlayerPrefs.SetString(PrefsLastDayPlayed, DateTime.Today.ToString(CultureInfo.InvariantCulture));

			// Example: last play Monday and today Wednesday gives 2 days and a reset; last play
			// Tuesday gives 1 and keeps the streak.
			if ((DateTime.Today - lastDayPlayed).Days > 1)
			{
				Debug.Log("Player did not play yesterday, resetting consecutive days played.");
				PlayerPrefs.SetInt(PrefsConsecutiveDays, 0);
			}

			int consecutiveDaysPlayed = PlayerPrefs.GetInt(PrefsConsecutiveDays, 0);

			// The player played today, increment.
			consecutiveDaysPlayed++;
			PlayerPrefs.SetInt(PrefsConsecutiveDays, consecutiveDaysPlayed);
			UpdateIfBetter(consecutiveDaysPlayed);
		}
	}
}
