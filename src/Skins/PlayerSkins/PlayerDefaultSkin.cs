/*
 * Player skin Default, built on DefaultSkin and passing only its type and id.
 */
using UnityEngine;

namespace Skins.PlayerSkins
{
	public class PlayerDefaultSkin : DefaultSkin
	{
		public PlayerDefaultSkin() : base(SkinType.Player, SkinId.Default)
		{
		}
	}
}
