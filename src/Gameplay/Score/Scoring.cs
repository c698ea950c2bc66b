using DG.Tweening;
using Events;
using Gameplay.Perfect;
using Gameplay.Player;
using UnityEngine;
using UnityEngine.UI;
using Event = Events.Event;

namespace Gameplay.Score
{
	/// <summary>
	/// Awards points for jumps that rise above a moving score line, for collected items and for
	/// perfect landings.
	/// </summary>
	public class Scoring : MonoBehaviour
	{

		[SerializeField]
		private float _minYForScoring;

		public GameObject[] liftThings;
		// The line to pass to score a point
		[SerializeField]
		private GameObject _scoreLine;

		// How many point does each jump passing the score line have?
		[SerializeField]
		private int _pointsPerJump;

		// How many point do you get multiplying _pointsPerJump when passing the high jump line?
		[SerializeField]
		private int _highJumpMultiplier;

		// How many point do you get multiplying _pointsPerJump when passing the huge jump line?
		[SerializeField]
		private int _hugeJumpMultiplier;

		// The score line will increase this amount for each passed jump
		[SerializeField]
		private float _scoreLineYIncrement;

		// The scorline should not move higher than this value
		[SerializeField]
		private float _scoreLineMaxY;

		// The text that appears when the player passes the high jump line
		[SerializeField]
		private Text _highJumpText;
	
		// The text that appears when the player passes the huge jump line
		[SerializeField]
		private Text _hugeJumpText;

		private PlayerJumpMonitor _playerJumpMonitor;
		private ScoreManager _scoreManager;
		private ScoreIncrement _scoreIncrement;
		private PerfectMonitor _perfectMonitor;

		// If the player is jumping
		private bool _isJumping;

		// How many jump passed the scoreLine until now
		private int _scoringJumpsCount;

		// Did the current jump pass the score line?
		private bool _didScore;

		// Did the current jump pass the high jump line?
		private bool _didScoreHighJump;
	
		// Did the current jump pass the huge jump line?
		private bool _didScoreHugeJump;

		private string _highJumpBaseText;
		private string _hugeJumpBaseText;
		
		/// <summary>
		/// Scene lookups and item/perfect listeners are set up in Awake so they exist before any
		/// other Start can dispatch events.
		/// </summary>
		private void Awake ()
		{
			// Find scene objects
			_playerJumpMonitor = FindObjectOfType<PlayerJumpMonitor>();
			_scoreManager = FindObjectOfType<ScoreManager>();
			_scoreIncrement = FindObjectOfType<ScoreIncrement>();
			_perfectMonitor = FindObjectOfType<PerfectMonitor>();

			_isJumping = false;
			_scoringJumpsCount = 0;

			
			GameEvents.AddListener("GetItemEvent", OnGetItem);
			GameEvents.AddListener("PerfectEvent.PERFECT_LANDING", OnPerfect);
			
		}

		private void Start ()
		{
			GameEvents.AddListener(JumpEvent.STARTED, StartedJumping);
			GameEvents.AddListener(JumpEvent.HIGH, HighJump);
			GameEvents.AddListener(JumpEvent.HUGE, HugeJump);
			GameEvents.AddListener("LandingEvent", Landed);

			// The base texts are captured once so each display appends "+points" to the original
			// label instead of stacking onto a previous result.
			_highJumpBaseText = _highJumpText.text;
			_hugeJumpBaseText = _hugeJumpText.text;
		
			// Places the line at _minYForScoring instantly, since zero jumps give zero increment
			// and duration zero skips the tween.
			SetScoreLineTo (0, 0);
		}

		private void OnGetItem (Event e) {
			int point = ((GetItemEvent)e).item.GetComponent<Item>().point;
			_scoreIncrement.ShowScoreIncrement (point);
			_scoreManager.AddScore (point);
		}

		private void StartedJumping (Event e)
		{
			_isJumping = true;
			_didScore = false;
			_didScoreHighJump = false;
			_didScoreHugeJump = false;
		}

		private void HighJump (Event e)
		{
			_didScoreHighJump = true;
			DisplayToTheMoon (_pointsPerJump * _highJumpMultiplier);
		}

		private void HugeJump (Event e)
		{
			_didScoreHugeJump = true;
			DisplayToTheMoonAndBeyond (_pointsPerJump * _hugeJumpMultiplier);
		}
	
		/// <summary>
		/// Only the first crossing per jump matters; once _didScore is set the height check is
		/// skipped until the next jump starts.
		/// </summary>
		private void Update ()
		{
			if (!_isJumping) {
				return;
			}

			if (!_didScore) {
				if (_playerJumpMonitor.transform.position.y > _scoreLine.transform.position.y) {
					_didScore = true;
				}
			}		
		}

		/// <summary>
		/// The landing carries the score result so later perfect-landing checks can require that
		/// the jump scored.
		/// </summary>
		private void Landed (Event e)
		{
			var landing = ((LandingEvent)e).Landing;

			_isJumping = false;
			landing.SetJumpDidScore (_didScore);

			if (_didScore) {
				_scoringJumpsCount++;
				int points = _pointsPerJump * (_didScoreHugeJump ? _hugeJumpMultiplier : _didScoreHighJump ? _highJumpMultiplier : 1);
				_scoreIncrement.ShowScoreIncrement (points);
				_scoreManager.AddScore (points);
				SetScoreLineTo (_scoringJumpsCount, .5f);
				_didScore = false;
			}
		}

		private void SetScoreLineTo (int jumpsCount, float duration)
		{
			// The raise is capped by _scoreLineMaxY, e.g. increment 0.5, max 3: ten jumps give
			// min(5, 3) = 3 above _minYForScoring.
			_scoreLine.transform.DOMoveY (_minYForScoring + Mathf.Min (jumpsCount * _scoreLineYIncrement, _scoreLineMaxY), duration);
		}

		private void LiftThings (int jumpsCount, float duration)
		{
			foreach(GameObject liftThing in liftThings) {
				// Each object moves relative to its current Y, so repeated calls accumulate rather
				// than setting an absolute height.
				liftThing.transform.DOMoveY (liftThing.transform.position.y + Mathf.Min (jumpsCount * _scoreLineYIncrement, _scoreLineMaxY), duration);
			}
		}

		/// <summary>
		/// Sets alpha to 1 instantly, holds 0.7 s, then fades out over 0.5 s, 1.2 s in total.
		/// </summary>
		private void DisplayToTheMoon (int points)
		{
			_highJumpText.text = _highJumpBaseText + "\n+" + points;
		
			var sequence = DOTween.Sequence();
		
			// Show up
			sequence.Append(_highJumpText.DOFade(1, .0f));
		
			// Stay there a little
			sequence.AppendInterval(.7f);
		
			// Fade 
			sequence.Append(_highJumpText.DOFade(0, .5f));
		}

		private void DisplayToTheMoonAndBeyond (int points)
		{
			_hugeJumpText.text = _hugeJumpBaseText + "\n+" + points;
		
			var sequence = DOTween.Sequence();
		
			// Show up
			sequence.Append(_hugeJumpText.DOFade(1, .0f));
		
			// Stay there a little
			sequence.AppendInterval(.7f);
		
			// Fade 
			sequence.Append(_hugeJumpText.DOFade(0, .5f));
		}

		/// <summary>
		/// A perfect landing always adds a fixed 5 points, independent of _pointsPerJump.
		/// </summary>
		private void OnPerfect (Event e)
		{
			int points = 5;

			_scoreIncrement.ShowScoreIncrement (points);
			_scoreManager.AddScore (points);
		}

		/// <summary>
		/// Every listener added in Awake and Start is removed here so a reloaded scene does not
		/// call into a destroyed instance.
		/// </summary>
		private void OnDestroy ()
		{
			GameEvents.RemoveListener(JumpEvent.STARTED, StartedJumping);
			GameEvents.RemoveListener(JumpEvent.HIGH, HighJump);
			GameEvents.RemoveListener(JumpEvent.HUGE, HugeJump);
			GameEvents.RemoveListener("LandingEvent", Landed);
			GameEvents.RemoveListener("GetItemEvent", OnGetItem);
			GameEvents.RemoveListener("PerfectEvent.PERFECT_LANDING", OnPerfect);
		}

	}

}
