/*
 * Unlocks once the total games stat reaches 300.
 */
using Stats;

namespace Skins.SettingSkins
{
	public class SettingCountrySkin : StatSkin
	{
		public SettingCountrySkin()
			: base(SkinType.Setting, SkinId.Country, StatsManager.TotalGamesStatKey, 300)
		{
		}
	}
}
