/*
 * Adds one on each JumpEvent.HIGH, which PlayerJumpMonitor sends once per jump at most.
 */
using Events;

namespace Stats
{
	public class TotalHighJumpsStat : Stat
	{
		public TotalHighJumpsStat() : base(StatsManager.TotalHighJumpsStatKey)
		{
			GameEvents.AddListener(JumpEvent.HIGH, OnHighJump);
		}

		private void OnHighJump(Event e)
		{
			Increment();
		}
	}
}
