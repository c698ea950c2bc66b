/*
 * Counts jump starts in the current game and keeps the best game's count.
 */
using Events;

namespace Stats
{
	public class BestJumpsInOneGameStat : BestInOneGameStat
	{
		public BestJumpsInOneGameStat() : base(StatsManager.BestJumpsInOneGameStatKey)
		{
			GameEvents.AddListener(JumpEvent.STARTED, OnJump);
		}

		private void OnJump(Event e)
		{
			Increment();
		}
	}
}
