/*
 * Records the greatest jump climax height, rounded down; e.g. 120.9 becomes 120.
 */
using UnityEngine;
using Events;

namespace Stats
{
	public class HighestJumpStat : Stat
	{
		public HighestJumpStat() : base(StatsManager.HighestJumpStatKey)
		{
			GameEvents.AddListener(JumpClimaxEvent.TYPE, OnJumpClimax);
		}

		private void OnJumpClimax(Events.Event e)
		{
			UpdateIfBetter(Mathf.FloorToInt(((JumpClimaxEvent) e).MaxHeight));
		}
	}
}
