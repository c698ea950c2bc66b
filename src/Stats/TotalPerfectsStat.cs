/*
 * Adds one for every PerfectEvent.PERFECT_LANDING that PerfectMonitor dispatches.
 */
using Events;

namespace Stats
{
	public class TotalPerfectsStat : Stat
	{
		public TotalPerfectsStat() : base(StatsManager.TotalPerfectsStatKey)
		{
			GameEvents.AddListener(PerfectEvent.PERFECT_LANDING, OnPerfect);
		}

		private void OnPerfect(Event e)
		{
			Increment();
		}
	}
}
