/*
 * Unlocks at two consecutive days played and reports no progress text.
 */
using Stats;

namespace Skins.PlayerSkins
{
	public class PlayerLoveSkin : StatSkin
	{
		public PlayerLoveSkin()
			: base(SkinType.Player, SkinId.Love, StatsManager.BestConsecutiveDaysPlayedStatKey, 2)
		{
		}

		public override string GetProgress()
		{
			return null;
		}
	}
}
