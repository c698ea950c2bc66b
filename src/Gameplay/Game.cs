/*
 * Runs one play session of the Game scene. On Awake it shows the in-game canvas, hides the
 * game-over screen and subscribes to death and start events, which OnDestroy removes. A death
 * pauses camera following, shakes the camera, and then shows GameOver with the current and best
 * score; GameOver calls back RevivePlayerAfterDeath or OnRestartButtonTriggered. The class also
 * counts revives, spends gems stored under KeyTotalScore, and fires a one-off event if nobody
 * touches the screen for a minute.
 */
using DG.Tweening;
using Gameplay.Player;
using Gameplay.Score;
using Skins;
using UnityEngine;
using UnityEngine.SceneManagement;
using Events;
using Lean.Touch;
using SA.Common.Pattern;
using System.Collections.Generic;
using Event = Events.Event;

namespace Gameplay
{
	
	public class Game : MonoBehaviour
	{

		[SerializeField]
		private PlayerController _playerController;

		[SerializeField]
		private ScoreManager _scoreManager;
	
		[SerializeField]
		private Canvas _inGameCanvas;
	
		[SerializeField]
		private GameOver _gameOver;

		[SerializeField]
		private GameObject _scoreLine;

		[SerializeField]
		private GameObject _tapToPlay;

		private int _revivesCount;

		private float _dispatchStayingStillAt;

		int TotalScore;

		private void Awake ()
		{
			SkinAdapter.GameSkinId++;

			Application.targetFrameRate = 60;
		
			// Re-enable the in game CanvasGroup so we can disable it on player death
			_inGameCanvas.gameObject.SetActive(true);
		
			// Hide game over screen
			_gameOver.Hide ();
		
			// Reset revive counter
			_revivesCount = 0;

			GameEvents.AddListener("DeathEvent", OnPlayerDeath);
			GameEvents.AddListener ("GameStartedEvent", OnGameStarted);
		}

		private void Start ()
		{
			AdsManager.instance.LoadRewardedVideoAd( null );
			AdsManager.instance.LoadInterstitialAd( null );

			TotalScore = PlayerPrefs.GetInt (Common.KeyTotalScore);
			// The staying-still deadline is 60 seconds after Start; in Update, a value of zero or
			// below means the check is finished.
			_dispatchStayingStillAt = Time.time + 60;
		}

		private void Update() {
			if (_dispatchStayingStillAt <= 0) {
				return;
			}

			// Any touch before the deadline sets it to -1, which cancels the event for the rest of
			// the session.
			if (LeanTouch.Fingers.Count > 0) {
				_dispatchStayingStillAt = -1;
				return;
			}

			if (Time.time >= _dispatchStayingStillAt) {
				GameEvents.DispatchEvent(new SpecialEvent("SpecialEvent.StayingStill"));
				_dispatchStayingStillAt = -1;
			}
		}

		private void OnGameStarted (Event obj)
		{
			_tapToPlay.SetActive (false);
		}

		private void OnPlayerDeath (Event e)
		{
			// Call Follow pause method
			Camera.main.GetComponent<Follow>().Pause();

			// Hide in game 
			_inGameCanvas.gameObject.SetActive (false);
		
			// Screenshake, then show the game over screen
			var sequence = DOTween.Sequence();
			// The shake takes 1 s and the wait another 1 s, so the game-over screen appears about
			// 2 s after death, while GameOverEvent below is dispatched at once.
			sequence
				.Append(Camera.main.DOShakePosition(1f, 1))
				.AppendInterval(1)
				.AppendCallback(() => { 
					_gameOver.Show(_scoreManager.GetScore(), _scoreManager.GetBestScore());
				});

			// Dispatch game over event
			GameEvents.DispatchEvent(new GameOverEvent(_scoreManager.GetScore()));

			Dictionary<string, object> statsMessage = Stats.StatsManager.Instance.GetStats ();

			// Adding skins info
			statsMessage["Player Skin"] = System.Enum.GetName(typeof(SkinId), SkinsManager.Instance.CurrentPlayerSkin.Id);
			statsMessage["Ground Skin"] = System.Enum.GetName(typeof(SkinId), SkinsManager.Instance.CurrentGroundSkin.Id);
			statsMessage["Setting Skin"] = System.Enum.GetName(typeof(SkinId), SkinsManager.Instance.CurrentSettingSkin.Id);
		}

		/// <summary>
		/// The camera return and the player revive both take 0.5 s, so they finish together;
		/// GameOver compares the revive counter raised here against its allowed maximum.
		/// </summary>
		public void RevivePlayerAfterDeath ()
		{
			GameEvents.DispatchEvent (new ReviveEvent ());
			Debug.Log ("Reviving player!");

			// Start gameCamera again following the player
			Camera.main.GetComponent<Follow>().Resume(0.5f);

			// Revive player									
			_playerController.RevivePlayer (0.5f);

			// Re-enable in game Canvas
			_inGameCanvas.gameObject.SetActive (true);

			// Hide GameOverScreen
			_gameOver.Hide ();

			_revivesCount++;

			// Requests a fresh rewarded video for a possible later revive.
			AdsManager.instance.LoadRewardedVideoAd( null );
		}

		public int GetRevivesCount ()
		{
			return _revivesCount;
		}

		public void OnRestartButtonTriggered ()
		{
			if (AdsManager.instance.AreAdsEnable () && AdsManager.instance.HasIntersitialReady ()) {
				// Passes this method as the ad callback, so on return it checks again and reloads
				// the Game scene once no interstitial is ready.
				AdsManager.instance.ShowInterstitialAd (null, OnRestartButtonTriggered);
			} else {
				SceneManager.LoadScene ("Game");
			}
		}

		private void LoadInterstitail(){
			AdsManager.instance.LoadInterstitialAd (null);
		}

		public void OnDestroy ()
		{
			GameEvents.RemoveListener("DeathEvent", OnPlayerDeath);
			GameEvents.RemoveListener ("GameStartedEvent", OnGameStarted);
		}

		/// <summary>
		/// Deducts the cost from the stored gems and saves the result: 120 gems and a cost of 100
		/// leave 20 and return true; with 80 gems it shows a notification, keeps the balance and
		/// returns false.
		/// </summary>
		public bool OnBuyItem(int cost)
		{
			// Read again, so gems won since Start are counted and not overwritten.
			TotalScore = PlayerPrefs.GetInt (Common.KeyTotalScore);
			if (TotalScore >= cost) {
				TotalScore -= cost;
				PlayerPrefs.SetInt(Common.KeyTotalScore, TotalScore);
				return true;
			} else {
				Singleton<UM_NotificationController>.Instance.ShowNotificationPoup ("Error", "Not Enough Gem");
			}
			return false;
		}
	}
}
