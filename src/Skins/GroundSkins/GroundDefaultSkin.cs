/*
 * Ground skin Default, built on DefaultSkin and passing only its type and id.
 */
using UnityEngine;

namespace Skins.GroundSkins
{
	public class GroundDefaultSkin : DefaultSkin
	{
		public GroundDefaultSkin() : base(SkinType.Ground, SkinId.Default)
		{
		}
	}
}
