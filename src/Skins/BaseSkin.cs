/*
 * Keeps a skin's unlocked, selected and new flags as 0/1 integers in PlayerPrefs, under keys built
 * from the enum names of its type and id. Subclasses supply UnlockConditionsAreMet, and TryUnlock
 * calls Unlock only while the skin is locked and that check passes. Unlocking sets the new flag,
 * dispatches an unlocked SkinEvent and waits for game starts; the first start while the skin is
 * selected clears the flag and dispatches a first-use SkinEvent.
 */
using System;
using UnityEngine;
using Events;

namespace Skins
{
	public abstract class BaseSkin
	{
		public SkinType Type { get; protected set; }

		public SkinId Id { get; protected set; }

		private readonly string _prefsUnlockedKey;

		private readonly string _prefsSelectedKey;

		private readonly string _prefsIsNewKey;

		protected BaseSkin(SkinType skinType, SkinId skinId)
		{
			Type = skinType;
			Id = skinId;

			string typeName = Enum.GetName(typeof(SkinType), skinType);
			string idName = Enum.GetName(typeof(SkinId), skinId);

			// Example: type Player and id Ghost give Skins_Unlocked_Player_Ghost.
			_prefsUnlockedKey = "Skins_Unlocked_" + typeName + "_" + idName;
			_prefsSelectedKey = "Skins_Selected_" + typeName + "_" + idName;
			_prefsIsNewKey = "Skins_IsNew_" + typeName + "_" + idName;

			// A skin still new from an earlier session subscribes again, so its first use is still
			// detected.
			if (IsNew())
			{
				GameEvents.AddListener(GameStartedEvent.TYPE, OnGameStarted);
			}
		}

		public bool IsUnlocked()
		{
			return PlayerPrefs.GetInt(_prefsUnlockedKey, 0) == 1;
		}

		public bool IsSelected()
		{
			return PlayerPrefs.GetInt(_prefsSelectedKey, 0) == 1;
		}

		public bool IsNew()
		{
			return PlayerPrefs.GetInt(_prefsIsNewKey, 0) == 1;
		}

		public void Select()
		{
			Debug.Log("Selecting skin : " + this);

			PlayerPrefs.SetInt(_prefsSelectedKey, 1);
		}

		public void UnSelect()
		{
			PlayerPrefs.SetInt(_prefsSelectedKey, 0);
		}

		public virtual void Unlock()
		{
			Debug.Log("Unlocking skin : " + this);

			PlayerPrefs.SetInt(_prefsUnlockedKey, 1);
			PlayerPrefs.SetInt(_prefsIsNewKey, 1);
			GameEvents.DispatchEvent(new SkinEvent(SkinEvent.UNLOCKED, Type, Id));
			// This subscription lets OnGameStarted clear the new flag on a later game start.
			GameEvents.AddListener(GameStartedEvent.TYPE, OnGameStarted);

			var parameters = new System.Collections.Generic.Dictionary<string, object> { };
			parameters["Name"] = Enum.GetName(typeof(SkinId), Id);
			parameters["Type"] = Enum.GetName(typeof(SkinType), Type);
		}

		public void TryUnlock()
		{
			if (IsUnlocked())
			{
				return;
			}

			if (UnlockConditionsAreMet())
			{
				Unlock();
			}
		}

		private void OnGameStarted(Events.Event e)
		{
			// Game starts while another skin is selected leave the flag and the listener in place.
			if (!IsSelected())
			{
				return;
			}

			Debug.Log(this + " is not new anymore.");
			PlayerPrefs.SetInt(_prefsIsNewKey, 0);
			// Removing the listener makes the first-use event fire once per unlock.
			GameEvents.RemoveListener(GameStartedEvent.TYPE, OnGameStarted);
			GameEvents.DispatchEvent(new SkinEvent(SkinEvent.USED_FIRST_TIME, Type, Id));
		}

		protected abstract bool UnlockConditionsAreMet();

		public abstract string GetProgress();

		public override string ToString()
		{
			return "Skin(" + Enum.GetName(typeof(SkinType), Type) + ":" +
			       Enum.GetName(typeof(SkinId), Id) + ")";
		}
	}
}
