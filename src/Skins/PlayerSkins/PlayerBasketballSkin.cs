/*
 * Player skin Basketball, a StatSkin on the total jumps stat with the value 2000.
 */
using UnityEngine;
using Stats;

namespace Skins.PlayerSkins
{
	public class PlayerBasketballSkin : StatSkin
	{
		public PlayerBasketballSkin() : base(SkinType.Player, SkinId.Basketball, StatsManager.TotalJumpsStatKey, 2000)
		{
		}
	}
}
