/*
 * Unlocks after a set number of rewarded videos, counting views in PlayerPrefs under a per-skin
 * key; each OnRewardedVideoWatched adds one and retries the unlock.
 */
using UnityEngine;

namespace Skins
{
	public class RewardedVideoSkin : BaseSkin
	{
		private string _prefsVideosWatchedCountKey;

		private int _videosToWatchCount;

		public RewardedVideoSkin(SkinType skinType, SkinId skinId, int videosToWatchCount)
			: base(skinType, skinId)
		{
			// Example: Player and Wink give Skins_RewardedVideo_Player_Wink_VideosCount.
			_prefsVideosWatchedCountKey = "Skins_RewardedVideo_" + System.Enum.GetName(typeof(SkinType), skinType) +
			                              "_" + System.Enum.GetName(typeof(SkinId), skinId) + "_VideosCount";
			_videosToWatchCount = videosToWatchCount;
		}

		public void OnRewardedVideoWatched()
		{
			// Views still count after unlocking, so progress can read above the target, such as
			// 2/1.
			PlayerPrefs.SetInt(_prefsVideosWatchedCountKey, PlayerPrefs.GetInt(_prefsVideosWatchedCountKey, 0) + 1);
			TryUnlock();
		}

		protected override bool UnlockConditionsAreMet()
		{
			return PlayerPrefs.GetInt(_prefsVideosWatchedCountKey, 0) >= _videosToWatchCount;
		}

		public override string GetProgress()
		{
			return PlayerPrefs.GetInt(_prefsVideosWatchedCountKey, 0) + "/" + _videosToWatchCount;
		}
	}
}
