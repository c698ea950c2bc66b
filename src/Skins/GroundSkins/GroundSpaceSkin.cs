/*
 * Ground skin Space, a StatSkin on the best high jumps in one game stat with the value 10.
 */
using Stats;
using UnityEngine;

namespace Skins.GroundSkins
{
	public class GroundSpaceSkin : StatSkin
	{
		public GroundSpaceSkin() : base(SkinType.Ground, SkinId.Space, StatsManager.BestHighJumpsInOneGameStatKey, 10)
		{
		}
	}
}
