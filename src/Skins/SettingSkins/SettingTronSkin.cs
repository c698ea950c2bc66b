/*
 * Unlocks at 10 perfects in one game.
 */
using Stats;

namespace Skins.SettingSkins
{
	public class SettingTronSkin : StatSkin
	{
		public SettingTronSkin()
			: base(SkinType.Setting, SkinId.Tron, StatsManager.BestPerfectsInOneGameStatKey, 10)
		{
		}
	}
}
