/*
 * Adds one for each ReviveEvent dispatched after this stat is created.
 */
using Events;

namespace Stats
{
	public class TotalReviveStat : Stat
	{
		public TotalReviveStat() : base(StatsManager.TotalReviveStatKey)
		{
			GameEvents.AddListener(ReviveEvent.TYPE, OnRevive);
		}

		private void OnRevive(Event e)
		{
			Increment();
		}
	}
}
