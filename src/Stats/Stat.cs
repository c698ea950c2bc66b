/*
 * Holds one integer stat loaded from PlayerPrefs under its key. Each change through UpdateStat
 * saves it and dispatches a StatUpdateEvent, which StatSkin listens to.
 */
using UnityEngine;
using Events;

namespace Stats
{
	public abstract class Stat
	{
		public string Key { get; private set; }

		public int Value { get; private set; }

		protected Stat(string key)
		{
			Key = key;
			Value = PlayerPrefs.GetInt(Key, 0);
		}

		protected void Add(int toAdd)
		{
			UpdateStat(Value + toAdd);
		}

		protected void Increment()
		{
			UpdateStat(Value + 1);
		}

		protected void UpdateIfBetter(int newValue)
		{
			// Only strictly greater values update, so an equal value sends no event.
			if (newValue > Value)
			{
				UpdateStat(newValue);
			}
		}

		private void UpdateStat(int newValue)
		{
			Debug.Log("Updating stat \"" + Key + "\" : " + Value + " -> " + newValue);
			Value = newValue;
			PlayerPrefs.SetInt(Key, Value);
			GameEvents.DispatchEvent(new StatUpdateEvent(Key, Value));
		}

		/// <summary>
		/// Saves zero but dispatches no update event.
		/// </summary>
		public void Reset()
		{
			Value = 0;
			PlayerPrefs.SetInt(Key, 0);
		}
	}
}
