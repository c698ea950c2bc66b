/*
 * Unlocks after seven consecutive days played.
 */
using Stats;

namespace Skins.SettingSkins
{
	public class SettingCandySkin : StatSkin
	{
		public SettingCandySkin()
			: base(SkinType.Setting, SkinId.Candy, StatsManager.BestConsecutiveDaysPlayedStatKey, 7)
		{
		}
	}
}
