/*
 * Unlocks on a first-use event once used player skins reach the player skin count minus one, e.g.
 * 20 of 21.
 */
using Events;

namespace Skins.PlayerSkins
{
	public class PlayerLightningSkin : EventSkin
	{
		public PlayerLightningSkin()
			: base(SkinType.Player, SkinId.Lightning, SkinEvent.USED_FIRST_TIME)
		{
		}

		protected override bool UnlockConditionsAreMetWithEvent(Event e)
		{
			return SkinsManager.Instance.GetUsedSkinsCountForType(SkinType.Player) >=
			       SkinsManager.Instance.GetSkinsCountForType(SkinType.Player) - 1;
		}
	}
}
