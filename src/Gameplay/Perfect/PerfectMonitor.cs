using Events;
using Lean.Touch;
using UnityEngine;
using Event = Events.Event;

namespace Gameplay.Perfect
{
	/// <summary>
	/// Judges each validated landing and reports it as perfect or not.
	/// </summary>
	public class PerfectMonitor : MonoBehaviour
	{
		// Largest angle, in degrees, between the velocities before and after landing
		[SerializeField]
		private float _maxAngleForPerfect;

		// Largest share of the speed the landing may take away, e.g. 0.2 for 20%
		[SerializeField]
		private float _maxSpeedLossForPerfect;

		private void Awake ()
		{
			GameEvents.AddListener (LandingValidatedEvent.TYPE, OnLandingValidated);
		}

		private void OnLandingValidated (Event e)
		{
			var landing = ((LandingValidatedEvent)e).Landing;

			landing.ComputePerfectLanding (_maxAngleForPerfect, _maxSpeedLossForPerfect);

			if (landing.IsPerfect ()) {
				GameEvents.DispatchEvent (new PerfectEvent (PerfectEvent.PERFECT_LANDING));

				if (LeanTouch.Fingers.Count == 0) {
					GameEvents.DispatchEvent (new SpecialEvent (SpecialEvent.NO_HANDS_PERFECT));
				}
			} else {
				GameEvents.DispatchEvent (new PerfectEvent (PerfectEvent.NON_PERFECT_LANDING));
			}
		}

		private void OnDestroy ()
		{
			GameEvents.RemoveListener (LandingValidatedEvent.TYPE, OnLandingValidated);
		}
	}
}
