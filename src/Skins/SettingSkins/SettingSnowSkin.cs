/*
 * Unlocks at five huge jumps in one game.
 */
using Stats;

namespace Skins.SettingSkins
{
	public class SettingSnowSkin : StatSkin
	{
		public SettingSnowSkin()
			: base(SkinType.Setting, SkinId.Snow, StatsManager.BestHugeJumpsInOneGameStatKey, 5)
		{
		}
	}
}
