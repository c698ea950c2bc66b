/*
 * Adds each ScoreEvent's score to the current game's total, keeping the best total.
 */
using Events;

namespace Stats
{
	public class BestScoreInOneGameStat : BestInOneGameStat
	{
		public BestScoreInOneGameStat() : base(StatsManager.BestScoreInOneGameStatKey)
		{
			GameEvents.AddListener(ScoreEvent.TYPE, OnScore);
		}

		private void OnScore(Event e)
		{
			Add(((ScoreEvent) e).Score);
		}
	}
}
