// Working replacement for Lean Touch: one finger, read from the mouse button the host sets through Engine.Touch.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Lean.Touch
{
	public class LeanTouch : MonoBehaviour
	{
		// The fingers down now.
		public static List<LeanFinger> Fingers = new List<LeanFinger>();

		public static event Action<LeanFinger> OnFingerDown;

		private void Update()
		{
			if (!Input.GetMouseButton(0))
			{
				Fingers.Clear();
				return;
			}
			if (Fingers.Count == 0)
			{
				var finger = new LeanFinger { IsOverGui = Engine.FingerOverGui };
				Fingers.Add(finger);
				if (OnFingerDown != null)
				{
					OnFingerDown(finger);
				}
			}
		}

		// Also called when the component is destroyed.
		private void OnDisable()
		{
			Fingers.Clear();
		}
	}

	public class LeanFinger
	{
		public bool IsOverGui;
	}
}
