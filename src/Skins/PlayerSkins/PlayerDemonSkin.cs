/*
 * Player skin Demon, a StatSkin on the total revive stat with the value 20.
 */
using UnityEngine;
using Stats;

namespace Skins.PlayerSkins
{
	public class PlayerDemonSkin : StatSkin
	{
		public PlayerDemonSkin() : base(SkinType.Player, SkinId.Demon, StatsManager.TotalReviveStatKey, 20)
		{
		}
	}
}
