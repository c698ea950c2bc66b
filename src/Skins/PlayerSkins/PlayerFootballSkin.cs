/*
 * Unlocks on the first NO_HANDS_PERFECT special event, with no further condition.
 */
using Events;

namespace Skins.PlayerSkins
{
	public class PlayerFootballSkin : EventSkin
	{
		public PlayerFootballSkin()
			: base(SkinType.Player, SkinId.Football, SpecialEvent.NO_HANDS_PERFECT)
		{
		}

		protected override bool UnlockConditionsAreMetWithEvent(Event e)
		{
			return true;
		}
	}
}
