/*
 * Keeps the longest run of perfect landings; any non-perfect landing resets the run, e.g. three
 * perfects then a miss records 3.
 */
using Events;

namespace Stats
{
	public class BestConsecutivePerfectsStat : Stat
	{
		private int _counter;

		public BestConsecutivePerfectsStat() : base(StatsManager.BestConsecutivePerfectsStatKey)
		{
			GameEvents.AddListener(PerfectEvent.PERFECT_LANDING, OnPerfect);
			GameEvents.AddListener(PerfectEvent.NON_PERFECT_LANDING, OnNonPerfect);
			_counter = 0;
		}

		private void OnPerfect(Event obj)
		{
			_counter++;
			UpdateIfBetter(_counter);
		}

		private void OnNonPerfect(Event e)
		{
			_counter = 0;
		}
	}
}
