/*
 * Ground skin Snow, a StatSkin on the total high jumps stat with the value 1000.
 */
using Stats;
using UnityEngine;

namespace Skins.GroundSkins
{
	public class GroundSnowSkin : StatSkin
	{
		public GroundSnowSkin() : base(SkinType.Ground, SkinId.Snow, StatsManager.TotalHighJumpsStatKey, 1000)
		{
		}
	}
}
