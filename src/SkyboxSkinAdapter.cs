/*
 * Swaps the skybox material for the one indexed by the stored sky skin id.
 */
using UnityEngine;

public class SkyboxSkinAdapter : SkinAdapter
{
	private Skybox _skybox;

	[SerializeField]
	private Material[] skyMats;

	public override void Setup()
	{
		_skybox = GetComponent<Skybox>();
	}

	public override void UpdateSkin()
	{
		_skybox.material = skyMats[GameSkinId];
	}
}
