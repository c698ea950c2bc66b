/*
 * Declares an empty component with no fields or behaviour.
 */
using UnityEngine;

namespace Misc
{
	public class ScreenshotController : MonoBehaviour
	{
	}
}
