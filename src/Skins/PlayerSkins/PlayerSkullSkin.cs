/*
 * Unlocks on the first STAYING_STILL special event, with no further condition.
 */
using Events;

namespace Skins.PlayerSkins
{
	public class PlayerSkullSkin : EventSkin
	{
		public PlayerSkullSkin()
			: base(SkinType.Player, SkinId.Skull, SpecialEvent.STAYING_STILL)
		{
		}

		protected override bool UnlockConditionsAreMetWithEvent(Event e)
		{
			return true;
		}
	}
}
