/*
 * Records one contact between the player and the ground and judges it. The constructor stores the
 * impact speed, the current and earlier velocity, and the first contact normal. A caller must call
 * Validate and SetJumpDidScore before ComputePerfectLanding, which throws if the landing is not
 * validated and caches the result that IsPerfect() reads.
 */
using System;
using UnityEngine;

namespace Gameplay
{
	public class Landing
	{
		private float _magnitude;
		private Vector2 _velocity;
		private Vector2 _previousVelocity;
		private Vector2 _normal;
		private bool _isValidated;
		private bool _isSmoothLanding;
		private bool _didScore;
		private bool _isPerfect;

		public Landing (Collision2D collision, Vector2 previousVelocity)
		{
			_magnitude = collision.relativeVelocity.magnitude;
			_velocity = collision.otherRigidbody.velocity;
			_previousVelocity = previousVelocity;
			// Requires the collision to have at least one contact point.
			_normal = collision.contacts [0].normal;

			_isValidated = false;
		}

		public void Validate (bool isSmoothLanding)
		{
			_isSmoothLanding = isSmoothLanding;
			_isValidated = true;
		}

		public void SetJumpDidScore (bool didScore)
		{
			_didScore = didScore;
		}

		public bool JumpDidScore ()
		{
			return _didScore;
		}

		public float GetMagnitude ()
		{
			return _magnitude;
		}

		public bool IsLethal (float deathMinMagnitude)
		{
			// A landing is lethal when the first contact normal has x at or below zero and the
			// impact speed is above the threshold.
			return _normal.x <= 0 & _magnitude > deathMinMagnitude;
		}

		public void ComputePerfectLanding (float maxAngleForPerfect, float maxSpeedLossForPerfect)
		{
			if (!_isValidated) {
				throw new Exception ("Landing is not validated yet. You should listen to OnLandingValidated instead.");
			}

			_isPerfect = IsPerfect (maxAngleForPerfect, maxSpeedLossForPerfect);
		}

		private bool IsPerfect (float maxAngleForPerfect, float maxSpeedLossForPerfect)
		{
			// Speed loss is relative: 10 before and 8 after gives 0.2; a speed gain gives a
			// negative loss, which always passes.
			return _didScore
			&& _isSmoothLanding
			&& _normal.x >= 0
			&& Vector2.Angle (_previousVelocity, _velocity) <= maxAngleForPerfect
			&& (_previousVelocity.magnitude - _velocity.magnitude) / _previousVelocity.magnitude <= maxSpeedLossForPerfect;
		}

		public bool IsPerfect ()
		{
			return _isPerfect;
		}
	}
}
