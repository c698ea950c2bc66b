/*
 * Unlocks at 20 high jumps in one game.
 */
using Stats;

namespace Skins.SettingSkins
{
	public class SettingSpaceSkin : StatSkin
	{
		public SettingSpaceSkin()
			: base(SkinType.Setting, SkinId.Space, StatsManager.BestHighJumpsInOneGameStatKey, 20)
		{
		}
	}
}
