using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Gameplay.Score
{
	/// <summary>
	/// Flashes the points just won, then fades them out.
	/// </summary>
	public class ScoreIncrement : MonoBehaviour
	{
		// Shows "+points"
		[SerializeField]
		private Text _text;

		public void ShowScoreIncrement (int points)
		{
			_text.text = "+" + points;

			var sequence = DOTween.Sequence();

			// Show up
			sequence.Append(_text.DOFade(1, .0f));

			// Stay there a little
			sequence.AppendInterval(.5f);

			// Fade
			sequence.Append(_text.DOFade(0, .5f));
		}
	}
}
