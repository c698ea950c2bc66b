/*
 * Sums a value over one game, resetting on each death event, and raises the stat whenever the
 * running total beats it.
 */
using Events;

namespace Stats
{
	public abstract class BestInOneGameStat : Stat
	{
		private int _counter;

		protected BestInOneGameStat(string key) : base(key)
		{
			GameEvents.AddListener(DeathEvent.TYPE, OnGameEnds);
			_counter = 0;
		}

		private void OnGameEnds(Event e)
		{
			_counter = 0;
		}

		protected void Add(int toAdd)
		{
			_counter += toAdd;
			UpdateIfBetter(_counter);
		}

		protected void Increment()
		{
			Add(1);
		}
	}
}
