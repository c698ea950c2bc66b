/*
 * Unlocks a skin once a named stat reaches a minimum value. Locked skins receive every stat
 * update, ignore other keys, and retry the unlock, which reads the stat from StatsManager; the
 * Unlock override then drops the listener.
 */
using UnityEngine;
using Events;
using Stats;

namespace Skins
{
	public class StatSkin : BaseSkin
	{
		private readonly string _unlockingStatKey;

		private readonly int _unlockingStatMinValue;

		protected StatSkin(SkinType skinType, SkinId skinId, string unlockingStatKey, int unlockingStatMinValue)
			: base(skinType, skinId)
		{
			_unlockingStatKey = unlockingStatKey;
			_unlockingStatMinValue = unlockingStatMinValue;

			// Skins unlocked in an earlier session never subscribe.
			if (!IsUnlocked())
			{
				GameEvents.AddListener(StatUpdateEvent.TYPE, OnStatUpdated);
			}
		}

		/// <summary>
		/// Overrides base Unlock, so the listener goes once TryUnlock unlocks it.
		/// </summary>
		public override void Unlock()
		{
			base.Unlock();

			GameEvents.RemoveListener(StatUpdateEvent.TYPE, OnStatUpdated);
		}

		private void OnStatUpdated(Events.Event e)
		{
			// Every locked StatSkin gets every stat update, so this filter stops unrelated stats
			// from triggering checks.
			if (((StatUpdateEvent) e).Key != _unlockingStatKey)
			{
				return;
			}

			TryUnlock();
		}

		protected override bool UnlockConditionsAreMet()
		{
			Stat stat = StatsManager.Instance.GetStatForKey(_unlockingStatKey);

			// Example: a minimum of 10 with a value of 10 unlocks.
			if (stat.Value >= _unlockingStatMinValue)
			{
				Debug.Log(_unlockingStatKey + " has a value of " + stat.Value + " / " + _unlockingStatMinValue);
				return true;
			}
			else
			{
				return false;
			}
		}

		public override string GetProgress()
		{
			Stats.Stat stat = StatsManager.Instance.GetStatForKey(_unlockingStatKey);
			return stat.Value + "/" + _unlockingStatMinValue;
		}
	}
}
