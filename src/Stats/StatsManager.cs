/*
 * Keeps one object for each of sixteen stats, indexed by its key constant, and makes them all on
 * the first read of Instance. The stat constructors shown subscribe to game events, so stats count
 * only events dispatched after that first read. GetStatForKey returns one stat by its key, and
 * GetStats copies every current value into a new dictionary.
 */
using System.Collections.Generic;

namespace Stats
{
	/// <summary>
	/// Makes every stat once, on first use of Instance, so each listens for the rest of the run.
	/// </summary>
	public class StatsManager
	{
		public const string TotalScoreStatKey = "Stats_TotalScore";
		public const string TotalGamesStatKey = "Stats_TotalGames";
		public const string TotalJumpsStatKey = "Stats_TotalJumps";
		public const string TotalHighJumpsStatKey = "Stats_TotalHighJumps";
		public const string TotalPerfectsStatKey = "Stats_TotalPerfects";
		public const string TotalReviveStatKey = "Stats_TotalRevive";
		public const string HighestJumpStatKey = "Stats_HighestJump";
		public const string BestScoreInOneGameStatKey = "Stats_BestScoreInOneGame";
		public const string BestJumpsInOneGameStatKey = "Stats_BestJumpsInOneGame";
		public const string BestHighJumpsInOneGameStatKey = "Stats_BestHighJumpsInOneGame";
		public const string BestHugeJumpsInOneGameStatKey = "Stats_BestHugeJumpsInOneGame";
		public const string BestPerfectsInOneGameStatKey = "Stats_BestPerfectsInOneGame";
		public const string BestConsecutiveHighJumpsStatKey = "Stats_BestConsecutiveHighJumps";
		public const string BestConsecutiveHugeJumpsStatKey = "Stats_BestConsecutiveHugeJumps";
		public const string BestConsecutivePerfectsStatKey = "Stats_BestConsecutivePerfects";
		public const string BestConsecutiveDaysPlayedStatKey = "Stats_BestConsecutiveDaysPlayed";

		/// <summary>
		/// Assigned only by the Instance getter, so the stats are made and subscribed once.
		/// </summary>
		private static StatsManager _instance;

		public static StatsManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new StatsManager();
				}

				return _instance;
			}
		}

		/// <summary>
		/// Keyed by each stat's Key. A repeated key would replace the earlier stat, because the
		/// constructor assigns through the indexer.
		/// </summary>
		private readonly Dictionary<string, Stat> _stats = new Dictionary<string, Stat>();

		private StatsManager()
		{
			Stat[] stats =
			{
				new TotalScoreStat(),
				new TotalGamesStat(),
				new TotalJumpsStat(),
				new TotalHighJumpsStat(),
				new TotalPerfectsStat(),
				new TotalReviveStat(),
				new HighestJumpStat(),
				new BestScoreInOneGameStat(),
				new BestJumpsInOneGameStat(),
				new BestHighJumpsInOneGameStat(),
				new BestHugeJumpsInOneGameStat(),
				new BestPerfectsInOneGameStat(),
				new BestConsecutiveHighJumpsStat(),
				new BestConsecutiveHugeJumpsStat(),
				new BestConsecutivePerfectsStat(),
				new BestConsecutiveDaysPlayedStat()
			};

			foreach (Stat stat in stats)
			{
				_stats[stat.Key] = stat;
			}
		}

		/// <summary>
		/// An unknown key throws KeyNotFoundException.
		/// </summary>
		public Stat GetStatForKey(string key)
		{
			return _stats[key];
		}

		/// <summary>
		/// The result is a new dictionary, so changing it leaves the stats untouched.
		/// </summary>
		public Dictionary<string, object> GetStats()
		{
			var stats = new Dictionary<string, object>();

			foreach (Stat stat in _stats.Values)
			{
				stats[stat.Key] = stat.Value;
			}

			return stats;
		}
	}
}
