/*
 * Counts high jumps in the current game and keeps the best game's count.
 */
using Events;

namespace Stats
{
	public class BestHighJumpsInOneGameStat : BestInOneGameStat
	{
		public BestHighJumpsInOneGameStat() : base(StatsManager.BestHighJumpsInOneGameStatKey)
		{
			GameEvents.AddListener(JumpEvent.HIGH, OnHighJump);
		}

		private void OnHighJump(Event obj)
		{
			Increment();
		}
	}
}
