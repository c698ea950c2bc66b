// Working replacement for Lean Localization: phrases held in the scene, read in the current language.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Lean.Localization
{
	/// <summary>
	/// Marks a string field that holds a phrase name.
	/// </summary>
	public class LeanPhraseNameAttribute : PropertyAttribute
	{
	}

	public class LeanLocalization : MonoBehaviour
	{
		public string CurrentLanguage;

		/// <summary>
		/// Null for an unknown phrase or one without the current language.
		/// </summary>
		public static string GetTranslationText(string phraseName)
		{
			var language = FindObjectOfType<LeanLocalization>().CurrentLanguage;
			foreach (var phrase in FindObjectsOfType<LeanPhrase>())
			{
				if (phrase.name == phraseName)
				{
					var entry = phrase.Entries.Find(e => e.Language == language);
					return entry != null ? entry.Text : null;
				}
			}
			return null;
		}
	}

	/// <summary>
	/// One phrase, named by its game object, with its text in each language.
	/// </summary>
	public class LeanPhrase : MonoBehaviour
	{
		[Serializable]
		public class Entry
		{
			public string Language;
			public string Text;
		}

		public List<Entry> Entries = new List<Entry>();
	}
}
