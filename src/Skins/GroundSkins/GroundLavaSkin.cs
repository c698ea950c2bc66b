/*
 * Ground skin Lava, a StatSkin on the best jumps in one game stat with the value 30.
 */
using Stats;
using UnityEngine;

namespace Skins.GroundSkins
{
	public class GroundLavaSkin : StatSkin
	{
		public GroundLavaSkin() : base(SkinType.Ground, SkinId.Lava, StatsManager.BestJumpsInOneGameStatKey, 30)
		{
		}
	}
}
