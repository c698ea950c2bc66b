/*
 * Rechecks on each first-use event and unlocks once five player skins are unlocked and no longer
 * new; progress reads like 3/5.
 */
using Events;

namespace Skins.PlayerSkins
{
	public class PlayerFireballRedSkin : EventSkin
	{
		public PlayerFireballRedSkin()
			: base(SkinType.Player, SkinId.FireballRed, SkinEvent.USED_FIRST_TIME)
		{
		}

		protected override bool UnlockConditionsAreMetWithEvent(Event e)
		{
			return SkinsManager.Instance.GetUsedSkinsCountForType(SkinType.Player) >= 5;
		}

		public override string GetProgress()
		{
			return SkinsManager.Instance.GetUsedSkinsCountForType(SkinType.Player) + "/" + 5;
		}
	}
}
