/*
 * Unlocks at 60 jumps in one game.
 */
using Stats;

namespace Skins.SettingSkins
{
	public class SettingLavaSkin : StatSkin
	{
		public SettingLavaSkin()
			: base(SkinType.Setting, SkinId.Lava, StatsManager.BestJumpsInOneGameStatKey, 60)
		{
		}
	}
}
