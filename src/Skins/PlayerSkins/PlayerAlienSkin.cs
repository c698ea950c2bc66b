/*
 * Player skin Alien, whose event check passes only for a GameOverEvent with a score of exactly 51.
 */
using Events;
using UnityEngine;

namespace Skins.PlayerSkins
{
	public class PlayerAlienSkin : EventSkin
	{
		public PlayerAlienSkin() : base(SkinType.Player, SkinId.Alien, "GameOverEvent")
		{
		}

		protected override bool UnlockConditionsAreMetWithEvent(Events.Event e)
		{
			return ((GameOverEvent)e).Score == 51;
		}
	}
}
