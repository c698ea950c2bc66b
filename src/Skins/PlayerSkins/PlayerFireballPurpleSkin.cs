/*
 * Unlocks when a first-use event finds 15 player skins unlocked and no longer new; progress reads
 * like 7/15.
 */
using Events;

namespace Skins.PlayerSkins
{
	public class PlayerFireballPurpleSkin : EventSkin
	{
		public PlayerFireballPurpleSkin()
			: base(SkinType.Player, SkinId.FireballPurple, SkinEvent.USED_FIRST_TIME)
		{
		}

		protected override bool UnlockConditionsAreMetWithEvent(Event e)
		{
			return SkinsManager.Instance.GetUsedSkinsCountForType(SkinType.Player) >= 15;
		}

		public override string GetProgress()
		{
			return SkinsManager.Instance.GetUsedSkinsCountForType(SkinType.Player) + "/" + 15;
		}
	}
}
