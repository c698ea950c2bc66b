/*
 * Asks Unity to cap rendering at 60 frames per second from Awake.
 */
using UnityEngine;

namespace Misc
{
	public class FPSManager : MonoBehaviour
	{
		private void Awake()
		{
			Application.targetFrameRate = 60;
		}
	}
}
