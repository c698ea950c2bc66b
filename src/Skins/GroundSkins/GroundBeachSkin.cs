/*
 * Ground skin Beach, a StatSkin on the total score stat with the value 10000.
 */
using UnityEngine;
using Stats;

namespace Skins.GroundSkins
{
	public class GroundBeachSkin : StatSkin
	{
		public GroundBeachSkin() : base(SkinType.Ground, SkinId.Beach, StatsManager.TotalScoreStatKey, 10000)
		{
		}
	}
}
