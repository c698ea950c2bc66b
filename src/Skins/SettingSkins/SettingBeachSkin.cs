/*
 * Unlocks once the best score in one game reaches 10.
 */
using Stats;

namespace Skins.SettingSkins
{
	public class SettingBeachSkin : StatSkin
	{
		public SettingBeachSkin()
			: base(SkinType.Setting, SkinId.Beach, StatsManager.BestScoreInOneGameStatKey, 10)
		{
		}
	}
}
