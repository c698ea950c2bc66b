/*
 * Adds the points of each ScoreEvent, which ScoreManager.AddScore sends on every gain.
 */
using Events;

namespace Stats
{
	public class TotalScoreStat : Stat
	{
		public TotalScoreStat() : base(StatsManager.TotalScoreStatKey)
		{
			GameEvents.AddListener(ScoreEvent.TYPE, OnScore);
		}

		private void OnScore(Event e)
		{
			Add(((ScoreEvent) e).Score);
		}
	}
}
