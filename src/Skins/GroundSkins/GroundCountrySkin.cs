/*
 * Ground skin Country, a StatSkin on the total games stat with the value 100.
 */
using UnityEngine;
using Stats;

namespace Skins.GroundSkins
{
	public class GroundCountrySkin : StatSkin
	{
		public GroundCountrySkin() : base(SkinType.Ground, SkinId.Country, StatsManager.TotalGamesStatKey, 100)
		{
		}
	}
}
