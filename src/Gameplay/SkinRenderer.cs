/*
 * Shows this object only while its _skinId is the selected skin of its _skinType. It takes the
 * current choice from SkinsManager at Start and follows later "SkinEvent.Selected" events.
 */
using Events;
using Skins;
using UnityEngine;

namespace Gameplay
{
	public class SkinRenderer : MonoBehaviour
	{
		[SerializeField]
		private SkinType _skinType;

		[SerializeField]
		private SkinId _skinId;

		private void Start()
		{
			if (_skinType == SkinType.Player)
			{
				UpdateSkin(SkinsManager.Instance.CurrentPlayerSkin.Id);
			}
			else if (_skinType == SkinType.Ground)
			{
				UpdateSkin(SkinsManager.Instance.CurrentGroundSkin.Id);
			}
			else if (_skinType == SkinType.Setting)
			{
				UpdateSkin(SkinsManager.Instance.CurrentSettingSkin.Id);
			}

			GameEvents.AddListener("SkinEvent.Selected", OnSkinSelected);
		}

		private void OnSkinSelected(Events.Event e)
		{
			SkinEvent skinEvent = (SkinEvent)e;
			if (skinEvent.SkinType == _skinType)
			{
				UpdateSkin(skinEvent.SkinId);
			}
		}

		private void UpdateSkin(SkinId selectedSkinId)
		{
			// Deactivating the object does not remove the listener, so a later selection can
			// reactivate it.
			gameObject.SetActive(_skinId == selectedSkinId);
		}

		private void OnDestroy()
		{
			GameEvents.RemoveListener("SkinEvent.Selected", OnSkinSelected);
		}
	}
}
