/*
 * Player skin Blackhole, a StatSkin on the total high jumps stat with the value 2000.
 */
using UnityEngine;
using Stats;

namespace Skins.PlayerSkins
{
	public class PlayerBlackHoleSkin : StatSkin
	{
		public PlayerBlackHoleSkin() : base(SkinType.Player, SkinId.Blackhole, StatsManager.TotalHighJumpsStatKey, 2000)
		{
		}
	}
}
