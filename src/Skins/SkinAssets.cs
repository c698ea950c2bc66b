/*
 * Assets for one skin id, set in the Inspector: a selector sprite and a localized unlock phrase.
 */
using Lean.Localization;
using System;
using UnityEngine;

namespace Skins
{
	[Serializable]
	public class SkinAssets
	{
		public SkinId Id;

		public Sprite SkinSelectorSprite;

		[LeanPhraseName]
		[SerializeField]
		private string _localizedUnlockingPhrase;

		[SerializeField]
		private string _localizedUnlockingParameterValue;

		public string GetUnlockingText()
		{
			string str = LeanLocalization.GetTranslationText(_localizedUnlockingPhrase);
			// When a parameter is set, it fills the phrase's {0} placeholder; otherwise the phrase
			// is returned as translated.
			if (!String.IsNullOrEmpty(_localizedUnlockingParameterValue))
			{
				return String.Format(str, _localizedUnlockingParameterValue);
			}
			return str;
		}
	}
}
