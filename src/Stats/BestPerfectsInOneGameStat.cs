/*
 * Counts perfect landings in the current game and keeps the best game's count.
 */
using Events;

namespace Stats
{
	public class BestPerfectsInOneGameStat : BestInOneGameStat
	{
		public BestPerfectsInOneGameStat() : base(StatsManager.BestPerfectsInOneGameStatKey)
		{
			GameEvents.AddListener(PerfectEvent.PERFECT_LANDING, OnPerfect);
		}

		private void OnPerfect(Event obj)
		{
			Increment();
		}
	}
}
