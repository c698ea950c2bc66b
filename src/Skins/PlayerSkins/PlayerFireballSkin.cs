/*
 * Unlocks once the total games stat reaches 10.
 */
using Stats;

namespace Skins.PlayerSkins
{
	public class PlayerFireballSkin : StatSkin
	{
		public PlayerFireballSkin() : base(SkinType.Player, SkinId.Fireball, StatsManager.TotalGamesStatKey, 10)
		{
		}
	}
}
