/*
 * Counts huge jumps in the current game and keeps the best game's count.
 */
using Events;

namespace Stats
{
	public class BestHugeJumpsInOneGameStat : BestInOneGameStat
	{
		public BestHugeJumpsInOneGameStat() : base(StatsManager.BestHugeJumpsInOneGameStatKey)
		{
			GameEvents.AddListener(JumpEvent.HUGE, OnHugeJump);
		}

		private void OnHugeJump(Event obj)
		{
			Increment();
		}
	}
}
