/*
 * Keeps the longest run of consecutive huge jumps, counted across games.
 */
using Events;

namespace Stats
{
	public class BestConsecutiveHugeJumpsStat : Stat
	{
		private int _counter;

		private bool _didHugeJump;

		public BestConsecutiveHugeJumpsStat() : base(StatsManager.BestConsecutiveHugeJumpsStatKey)
		{
			GameEvents.AddListener(JumpEvent.STARTED, OnJumpStart);
			GameEvents.AddListener(JumpEvent.HUGE, OnHugeJump);
			GameEvents.AddListener(JumpClimaxEvent.TYPE, OnJumpClimaxReached);

			_counter = 0;
			_didHugeJump = false;
		}

		private void OnJumpStart(Event obj)
		{
			_didHugeJump = false;
		}

		private void OnHugeJump(Event obj)
		{
			_counter++;
			UpdateIfBetter(_counter);
			_didHugeJump = true;
		}

		private void OnJumpClimaxReached(Event obj)
		{
			// A jump that reached its climax without a HUGE event ends the run; e.g. huge, huge,
			// normal records 2 and then resets.
			if (!_didHugeJump)
			{
				_counter = 0;
			}
		}
	}
}
