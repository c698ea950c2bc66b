/*
 * Unlocks when a game-over event reports a score of exactly zero.
 */
using Events;

namespace Skins.PlayerSkins
{
	public class PlayerGhostSkin : EventSkin
	{
		public PlayerGhostSkin()
			: base(SkinType.Player, SkinId.Ghost, GameOverEvent.TYPE)
		{
		}

		protected override bool UnlockConditionsAreMetWithEvent(Event e)
		{
			return ((GameOverEvent) e).Score == 0;
		}
	}
}
