/*
 * Player skin Angel, a StatSkin on the total revive stat with the value 5.
 */
using UnityEngine;
using Events;
using Stats;

namespace Skins.PlayerSkins
{
	public class PlayerAngelSkin : StatSkin
	{
		public PlayerAngelSkin() : base(SkinType.Player, SkinId.Angel, StatsManager.TotalReviveStatKey, 5)
		{
		}
	}
}
