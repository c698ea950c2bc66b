/*
 * Adds one on each JumpEvent.STARTED, sent when the ball leaves the ground.
 */
using Events;

namespace Stats
{
	public class TotalJumpsStat : Stat
	{
		public TotalJumpsStat() : base(StatsManager.TotalJumpsStatKey)
		{
			GameEvents.AddListener(JumpEvent.STARTED, OnJump);
		}

		private void OnJump(Event e)
		{
			Increment();
		}
	}
}
