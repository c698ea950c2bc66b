/*
 * Centres a world-space RectTransform on the main camera's view, shifted by fractions of the view
 * size, and sizes it to cover the view. For example, an _offsetXPercent of 0.1 on a 10-unit view
 * moves it 1 unit right.
 */
using UnityEngine;

namespace Misc
{
	public class FullScreenWorldCanvas : MonoBehaviour
	{
		[SerializeField]
		private float _offsetXPercent;

		[SerializeField]
		private float _offsetYPercent;

		void Start()
	    {
			var leftLowerCorner = (Vector2)Camera.main.ViewportToWorldPoint(Vector2.zero);
			var rightUpperCorner = (Vector2)Camera.main.ViewportToWorldPoint(Vector2.one);
			RectTransform rectTransform = GetComponent<RectTransform>();
			rectTransform.position = new Vector3
			(
				leftLowerCorner.x + (rightUpperCorner.x - leftLowerCorner.x) / 2 + (rightUpperCorner.x - leftLowerCorner.x) * _offsetXPercent,
				leftLowerCorner.y + (rightUpperCorner.y - leftLowerCorner.y) / 2 + (rightUpperCorner.y - leftLowerCorner.y) * _offsetYPercent,
				rectTransform.position.z
			);
			// Dividing by local scale makes the scaled rect match the view: a 10-unit-wide view at
			// scale 0.01 needs a width of 1000.
			rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, (rightUpperCorner.x - leftLowerCorner.x) / rectTransform.localScale.x);
			rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (rightUpperCorner.y - leftLowerCorner.y) / rectTransform.localScale.y);
		}
	}
}
