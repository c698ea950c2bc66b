/*
 * Unlocks at 10 huge jumps in one game.
 */
using Stats;

namespace Skins.PlayerSkins
{
	public class PlayerUnicornSkin : StatSkin
	{
		public PlayerUnicornSkin()
			: base(SkinType.Player, SkinId.Unicorn, StatsManager.BestHugeJumpsInOneGameStatKey, 10)
		{
		}
	}
}
