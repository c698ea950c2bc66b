/*
 * Adds one on each DeathEvent, so a revived game that dies again counts twice.
 */
using Events;

namespace Stats
{
	public class TotalGamesStat : Stat
	{
		public TotalGamesStat() : base(StatsManager.TotalGamesStatKey)
		{
			GameEvents.AddListener(DeathEvent.TYPE, OnGamePlayed);
		}

		private void OnGamePlayed(Event e)
		{
			Increment();
		}
	}
}
