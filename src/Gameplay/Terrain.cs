/*
 * Builds a ZippyTerrain2D ground and swaps its material to match the selected ground skin. This
 * happens at Start and whenever a "SkinEvent.Selected" event for the Ground type arrives. GetLeft
 * and GetRight give the ground's horizontal span from the transform x and the terrain width.
 */
using Skins;
using UnityEngine;
using Events;

namespace Gameplay
{
	public class Terrain : MonoBehaviour
	{
		[SerializeField]
		private TerrainMaterial[] _terrainMaterials;

		private ZippyTerrain2D _zippyTerrain;

		private void Awake()
		{
			_zippyTerrain = GetComponent<ZippyTerrain2D>();
		}

		private void Start()
		{
			Init();
			UpdateSkin(FindObjectOfType<SkinsManager>().CurrentGroundSkin.Id);
            GameEvents.AddListener("SkinEvent.Selected", OnSkinSelected);
		}

		private void OnSpawn()
		{
			Init();
		}

		private void OnSkinSelected(Events.Event e)
		{
			SkinEvent skinEvent = (SkinEvent)e;
			if (skinEvent.SkinType == SkinType.Ground)
			{
				UpdateSkin(skinEvent.SkinId);
			}
		}

		private void UpdateSkin(SkinId selectedSkinId)
		{
			foreach (var terrainMaterial in _terrainMaterials)
			{
				if (terrainMaterial.SkinId == selectedSkinId)
				{
					_zippyTerrain.cacheMeshRenderer.material = terrainMaterial.Material;
					_zippyTerrain.CreateGround();
					return;
				}
			}
			// Reached only when no entry in _terrainMaterials has the id, so every ground SkinId
			// needs a material here.
			throw new System.Exception("Undefined material for ground : " + selectedSkinId);
		}

		private void Init()
		{
			_zippyTerrain.CreateGround();
		}

		public float GetLeft()
		{
			return transform.position.x;
		}

		public float GetRight()
		{
			return transform.position.x + _zippyTerrain.width;
		}

        private void OnDestroy()
        {
            GameEvents.RemoveListener("SkinEvent.Selected", OnSkinSelected);
        }
    }
}
