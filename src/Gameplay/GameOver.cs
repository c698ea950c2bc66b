/*
 * Drives the game-over panel. Show fills the score texts and then either offers a timed revive
 * button or shows restart at once. The revive path runs a countdown coroutine in one-second steps.
 * Pressing revive stops it and plays a rewarded video whose completion calls
 * Game.RevivePlayerAfterDeath, while restart goes through Game.OnRestartButtonTriggered.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Events;

namespace Gameplay {
	public class GameOver : MonoBehaviour {
		[SerializeField]
		private Text _scoreText;
	
		[SerializeField]
		private Text _bestScoreText;

		[SerializeField]
		private int _maxRevivesAllowed;

		[SerializeField]
		private Button _rvButton;
		
		[SerializeField]
		private Button _rsButton;
		
		[SerializeField]
		private Text _rvButtonCountdownText;

		[SerializeField]
		private int _rvAvailabilityTime;

		[Header ("Second chance RV A/B Test components")]

		[SerializeField]
		private Button _secondChanceRVButton;

		[SerializeField]
		private Slider _secondChanceCountdownSlider;

		private Game _game;
		private Vector3 _rvButtonScale;
		private Button _currentRvButton;
		private bool _isSecondChanceAbTest;

		private void Awake () {
			_game = FindObjectOfType<Game> ();
			_rvButtonScale = _rvButton.transform.localScale;			
		} 

		private void Init () 
		{
			// With the flag set to false here, _currentRvButton is always _rvButton, the same
			// button the countdown hides.
			_isSecondChanceAbTest = false;

			_currentRvButton = !_isSecondChanceAbTest ? _rvButton : _secondChanceRVButton;

			_rvButton.gameObject.SetActive (false);
			_secondChanceRVButton.gameObject.SetActive (false);
		}

		public void Show (int score, int bestScore)
		{
			Init ();
		
			_scoreText.text = string.Empty + score;
			_bestScoreText.text = string.Empty + bestScore;
		
			gameObject.SetActive(true);

			if (AdsManager.instance.HasRewardedVideoReady () && _game.GetRevivesCount () < _maxRevivesAllowed) {
				// Restores the scale captured in Awake and full opacity before showing the button.
				_currentRvButton.transform.localScale = _rvButtonScale;
				_currentRvButton.GetComponent<CanvasGroup> ().alpha = 1;
			
				_currentRvButton.gameObject.SetActive(true);
				StartCoroutine(StartRVCountdown ());
			} else {
				_currentRvButton.gameObject.SetActive(false);
				_rsButton.gameObject.SetActive(true);
			}
		}

		private IEnumerator StartRVCountdown ()
		{
			// RV button countdown
			int countTime = _rvAvailabilityTime;
			// Shows the count before each one-second wait, so 5 displays 5, 4, 3, 2, 1 and ends
			// after 5 s; a value of 0 or less still shows once and ends after 1 s.
			do
			{
				_rvButtonCountdownText.text = countTime.ToString();
				yield return new WaitForSeconds(1);
				countTime--;
			}
			while(countTime > 0);
			_rvButton.gameObject.SetActive (false);
			_rsButton.gameObject.SetActive (true);
		}
	
		public void Hide ()
		{
			gameObject.SetActive(false);
		}

		public void OnReviveButtonTriggered()
		{
			// Stops the countdown so it cannot hide the revive button and show restart while the
			// video plays.
			StopAllCoroutines ();

			if (!AdsManager.instance.HasRewardedVideoReady()) {
				Debug.Log ("No rewarded video available!");
				_game.OnRestartButtonTriggered ();
				return;
			}

			AdsManager.instance.ShowRewardedVideoAd (null, null, null, _game.RevivePlayerAfterDeath);
		}

		private float GetCountdownValue ()
		{
			return _secondChanceCountdownSlider.value;
		}

		private void SetCountdownValue (float value)
		{
			_secondChanceCountdownSlider.value = value;
		}

		public void OnRestart ()
		{
			_rsButton.gameObject.SetActive (false);
			_rvButton.gameObject.SetActive (false);
			_game.OnRestartButtonTriggered ();
		}

		public void SetSound()
		{
			FindObjectOfType<GameSound>().TurnSound();
		}
	}
}
