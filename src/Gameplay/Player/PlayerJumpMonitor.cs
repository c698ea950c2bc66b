using Events;
using UnityEngine;

namespace Gameplay.Player
{
	/// <summary>
	/// Follows each jump from leaving the ground to the next contact and reports its start, its
	/// top and the height lines it passes.
	/// </summary>
	public class PlayerJumpMonitor : MonoBehaviour
	{
		// World y a jump must pass to be high
		[SerializeField]
		private float _highJumpHeight;

		// World y a jump must pass to be huge
		[SerializeField]
		private float _hugeJumpHeight;

		private Rigidbody2D _rigidbody;

		private bool _isJumping;

		// Where the current jump left the ground
		private float _startX;

		private bool _didReachClimax;

		private bool _didHighJump;

		private bool _didHugeJump;

		private void Awake ()
		{
			_rigidbody = GetComponent<Rigidbody2D> ();
		}

		private void FixedUpdate ()
		{
			if (!_isJumping) {
				return;
			}

			if (!_didReachClimax && _rigidbody.velocity.y <= 0) {
				_didReachClimax = true;
				GameEvents.DispatchEvent (new JumpClimaxEvent (transform.position.y));
			}

			if (!_didHighJump && transform.position.y > _highJumpHeight) {
				_didHighJump = true;
				GameEvents.DispatchEvent (new JumpEvent (JumpEvent.HIGH));
			}

			if (!_didHugeJump && transform.position.y > _hugeJumpHeight) {
				_didHugeJump = true;
				GameEvents.DispatchEvent (new JumpEvent (JumpEvent.HUGE));
			}
		}

		private void OnCollisionExit2D (Collision2D collision)
		{
			_isJumping = true;
			_startX = transform.position.x;
			_didReachClimax = false;
			_didHighJump = false;
			_didHugeJump = false;

			GameEvents.DispatchEvent (new JumpEvent (JumpEvent.STARTED));
		}

		private void OnCollisionEnter2D (Collision2D collision)
		{
			if (!_isJumping) {
				return;
			}

			_isJumping = false;

			if (transform.position.x < _startX) {
				GameEvents.DispatchEvent (new SpecialEvent (SpecialEvent.BACKWARD_DUNE_PASSED));
			}
		}
	}
}
