/*
 * Ground skin Tron, a StatSkin on the best perfects in one game stat with the value 20.
 */
using Stats;
using UnityEngine;

namespace Skins.GroundSkins
{
	public class GroundTronSkin : StatSkin
	{
		public GroundTronSkin() : base(SkinType.Ground, SkinId.Tron, StatsManager.BestPerfectsInOneGameStatKey, 20)
		{
		}
	}
}
