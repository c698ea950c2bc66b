using Events;
using UnityEngine;
using UnityEngine.UI;

namespace Gameplay.Score
{
	/// <summary>
	/// Keeps the round's score, the saved best score and the saved total spent in the shop.
	/// </summary>
	public class ScoreManager : MonoBehaviour
	{
		// Shows the round's score
		[SerializeField]
		private Text _scoreText;

		private int _score;

		public void AddScore (int points)
		{
			_score += points;
			_scoreText.text = string.Empty + _score;

			GameEvents.DispatchEvent (new ScoreEvent (points));

			if (_score > GetBestScore ()) {
				PlayerPrefs.SetInt (Common.KeyHightScore, _score);
			}

			PlayerPrefs.SetInt (Common.KeyTotalScore, PlayerPrefs.GetInt (Common.KeyTotalScore) + points);
		}

		public int GetScore ()
		{
			return _score;
		}

		public int GetBestScore ()
		{
			return PlayerPrefs.GetInt (Common.KeyHightScore);
		}
	}
}
