using System.Collections;
using Events;
using Lean.Touch;
using UnityEngine;

namespace Gameplay.Player
{
	/// <summary>
	/// Holds the ball still until the first touch, dives it while a finger is down and reports
	/// its landings and death.
	/// </summary>
	public class PlayerController : MonoBehaviour
	{
		// Downward force added each physics step while a finger is down
		[SerializeField]
		private float _diveForce;

		// The ball never goes slower than this to the right
		[SerializeField]
		private float _minSpeedX;

		// A landing harder than this on a slope facing the ball kills it
		[SerializeField]
		private float _deathMinMagnitude;

		// How long the ball must stay on the ground for a landing to be smooth
		[SerializeField]
		private float _smoothLandingTime;

		// How far above its death position the ball comes back
		[SerializeField]
		private float _reviveHeight;

		private Rigidbody2D _rigidbody;

		// Velocity of the last physics step, before a contact changes it
		private Vector2 _previousVelocity;

		private bool _isStarted;

		private bool _isAlive;

		// The landing waiting to be validated, and when it becomes smooth
		private Landing _landing;
		private float _smoothLandingAt;

		private void Awake ()
		{
			_rigidbody = GetComponent<Rigidbody2D> ();
			_rigidbody.isKinematic = true;
			_isAlive = true;

			LeanTouch.OnFingerDown += OnFingerDown;
		}

		private void OnFingerDown (LeanFinger finger)
		{
			if (_isStarted || finger.IsOverGui) {
				return;
			}

			_isStarted = true;
			_rigidbody.isKinematic = false;
			GameEvents.DispatchEvent (new GameStartedEvent ());
		}

		private void FixedUpdate ()
		{
			if (!_isStarted || !_isAlive) {
				return;
			}

			if (LeanTouch.Fingers.Count > 0) {
				_rigidbody.AddForce (Vector2.down * _diveForce);
			}

			var velocity = _rigidbody.velocity;

			// Scaled rather than clamped, so a ball riding a slope keeps following it.
			if (velocity.x < _minSpeedX) {
				velocity = velocity.x > 0 ? velocity * (_minSpeedX / velocity.x) : new Vector2 (_minSpeedX, velocity.y);
				_rigidbody.velocity = velocity;
			}

			_previousVelocity = velocity;

			if (_landing != null && Time.time >= _smoothLandingAt) {
				ValidateLanding (true);
			}
		}

		private void OnCollisionEnter2D (Collision2D collision)
		{
			var landing = new Landing (collision, _previousVelocity);

			GameEvents.DispatchEvent (new LandingEvent (landing));

			if (landing.IsLethal (_deathMinMagnitude)) {
				_isAlive = false;
				_rigidbody.velocity = Vector2.zero;
				_rigidbody.isKinematic = true;
				GameEvents.DispatchEvent (new DeathEvent ());
			} else {
				_landing = landing;
				_smoothLandingAt = Time.time + _smoothLandingTime;
			}
		}

		private void OnCollisionExit2D (Collision2D collision)
		{
			// Leaving the ground before the smooth time means the ball bounced off.
			if (_landing != null) {
				ValidateLanding (false);
			}
		}

		private void ValidateLanding (bool isSmoothLanding)
		{
			var landing = _landing;
			_landing = null;

			landing.Validate (isSmoothLanding);
			GameEvents.DispatchEvent (new LandingValidatedEvent (landing));
		}

		public void RevivePlayer (float time)
		{
			StartCoroutine (Revive (time));
		}

		private IEnumerator Revive (float time)
		{
			yield return new WaitForSeconds (time);

			transform.position += Vector3.up * _reviveHeight;
			_rigidbody.velocity = new Vector2 (_minSpeedX, 0);
			_rigidbody.isKinematic = false;
			_isAlive = true;
		}

		private void OnDestroy ()
		{
			LeanTouch.OnFingerDown -= OnFingerDown;
		}
	}
}
