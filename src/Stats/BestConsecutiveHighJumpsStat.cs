/*
 * Keeps the longest run of consecutive high jumps, counted across games.
 */
using Events;

namespace Stats
{
	public class BestConsecutiveHighJumpsStat : Stat
	{
		private int _counter;

		private bool _didHighJump;

		public BestConsecutiveHighJumpsStat() : base(StatsManager.BestConsecutiveHighJumpsStatKey)
		{
			GameEvents.AddListener(JumpEvent.STARTED, OnJumpStart);
			GameEvents.AddListener(JumpEvent.HIGH, OnHighJump);
			GameEvents.AddListener(JumpClimaxEvent.TYPE, OnJumpClimaxReached);

			_counter = 0;
			_didHighJump = false;
		}

		private void OnJumpStart(Event obj)
		{
			_didHighJump = false;
		}

		private void OnHighJump(Event obj)
		{
			_counter++;
			UpdateIfBetter(_counter);
			_didHighJump = true;
		}

		private void OnJumpClimaxReached(Event obj)
		{
			// A jump that reached its climax without a HIGH event ends the run; e.g. high, high,
			// normal records 2 and then resets.
			if (!_didHighJump)
			{
				_counter = 0;
			}
		}
	}
}
