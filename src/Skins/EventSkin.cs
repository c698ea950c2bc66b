/*
 * Unlocks a skin from one named game event: the handler stores the event, runs TryUnlock so
 * subclasses can inspect it, then clears it.
 */
using Events;

namespace Skins
{
	public abstract class EventSkin : BaseSkin
	{
		private readonly string _unlockingEventType;
		private Event _lastUnlockingEvent;

		protected EventSkin(SkinType skinType, SkinId skinId, string unlockingEventType)
			: base(skinType, skinId)
		{
			_unlockingEventType = unlockingEventType;

			// Skins unlocked in an earlier session never subscribe.
			if (!IsUnlocked())
			{
				GameEvents.AddListener(_unlockingEventType, OnUnlockingEventTriggered);
			}
		}

		/// <summary>
		/// Overrides base Unlock, so TryUnlock also removes the listener.
		/// </summary>
		public override void Unlock()
		{
			base.Unlock();

			GameEvents.RemoveListener(_unlockingEventType, OnUnlockingEventTriggered);
		}

		private void OnUnlockingEventTriggered(Event e)
		{
			_lastUnlockingEvent = e;
			TryUnlock();
			// Clearing it keeps UnlockConditionsAreMet false when TryUnlock runs outside this
			// handler, as at startup.
			_lastUnlockingEvent = null;
		}

		protected override bool UnlockConditionsAreMet()
		{
			return _lastUnlockingEvent != null && UnlockConditionsAreMetWithEvent(_lastUnlockingEvent);
		}

		protected abstract bool UnlockConditionsAreMetWithEvent(Event e);

		public override string GetProgress()
		{
			return null;
		}
	}
}
