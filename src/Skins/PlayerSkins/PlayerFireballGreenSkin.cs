/*
 * Player skin FireballGreen, rechecked on each "SkinEvent.Used". It ignores the event itself and
 * passes once 10 or more player skins have been used. Progress reads like "7/10" and can go past
 * 10.
 */
using UnityEngine;
using Events;
using Stats;

namespace Skins.PlayerSkins
{
	public class PlayerFireballGreenSkin : EventSkin
	{
		public PlayerFireballGreenSkin() : base(SkinType.Player, SkinId.FireballGreen, "SkinEvent.Used")
		{
		}

		protected override bool UnlockConditionsAreMetWithEvent(Events.Event e)
		{
			return SkinsManager.Instance.GetUsedSkinsCountForType(SkinType.Player) >= 10;
		}

		public override string GetProgress()
		{
			return SkinsManager.Instance.GetUsedSkinsCountForType(SkinType.Player) + "/10";
		}
	}
}
