/*
 * Player skin Beach, a StatSkin on the best score in one game stat with the value 100.
 */
using Stats;
using UnityEngine;

namespace Skins.PlayerSkins
{
	public class PlayerBeachSkin : StatSkin
	{
		public PlayerBeachSkin() : base(SkinType.Player, SkinId.Beach,
			StatsManager.BestScoreInOneGameStatKey, 100)
		{
		}
	}
}
