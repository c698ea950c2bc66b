/*
 * A serializable pairing of a ground SkinId with the Material that Terrain applies for it.
 */
using Skins;
using UnityEngine;

namespace Gameplay
{
	[System.Serializable]
	class TerrainMaterial
	{
		public SkinId SkinId;
		public Material Material;
	}
}
