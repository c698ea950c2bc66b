/*
 * Draws a smoothed frame time and frame rate in the lower right corner.
 */
using UnityEngine;

namespace Misc
{
	public class FPSDisplayer : MonoBehaviour
	{
		float deltaTime = 0.0f;

		void Update()
		{
			// Moves 10% toward each frame's time, so a sudden change settles over a few dozen
			// frames.
			deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
		}

		void OnGUI()
		{
			var w = Screen.width;
			var h = Screen.height;
			GUIStyle style = new GUIStyle();
			Rect rect = new Rect(w * -0.02f, h * 0.96f, w, h * 0.02f);
			style.alignment = TextAnchor.LowerRight;
			// This uses integer math: a height of 1080 gives font size 21.
			style.fontSize = h * 2 / 100;
			style.normal.textColor = new Color(0.0f, 0.0f, 0.5f, 1.0f);
			float msec = deltaTime * 1000.0f;
			float fps = 1.0f / deltaTime;
			string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
			GUI.Label(rect, text, style);
		}
	}
}
