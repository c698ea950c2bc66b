/*
 * Shows a native rate popup with localized title and button texts. It passes a callback that opens
 * the App Store URL on iPhone and the Google Play URL on other platforms.
 */
using Lean.Localization;
using UnityEngine;

namespace Misc
{
	public class AppRater : MonoBehaviour
	{
		[LeanPhraseName]
		[SerializeField]
		string _titlePhraseName;

		[LeanPhraseName]
		[SerializeField]
		string _rateButtonTitlePhraseName;

		[LeanPhraseName]
		[SerializeField]
		string _postPoneButtonTitlePhraseName;

		public static AppRater Instance { get; private set; }

		private void Awake()
		{
			// The most recently awakened instance replaces any earlier one.
			Instance = this;
		}

		public void TryToShow()
		{
			SA.Common.Pattern.Singleton<UM_NotificationController>.Instance.ShowRatePopup(LeanLocalization.GetTranslationText(_titlePhraseName),
				LeanLocalization.GetTranslationText(_rateButtonTitlePhraseName), LeanLocalization.GetTranslationText(_postPoneButtonTitlePhraseName),
				() => Application.OpenURL(Application.platform == RuntimePlatform.IPhonePlayer ? Common.UrlAppleStore : Common.UrlGooglePlay));
		}
	}
}
