/*
 * Ground skin Candy, a StatSkin on the best consecutive days played stat with the value 3.
 */
using Stats;
using UnityEngine;

namespace Skins.GroundSkins
{
	public class GroundCandySkin : StatSkin
	{
		public GroundCandySkin() : base(SkinType.Ground, SkinId.Candy, StatsManager.BestConsecutiveDaysPlayedStatKey, 3)
		{
		}
	}
}
