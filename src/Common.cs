/*
 * Holds shared static helpers and constants: a seconds-to-clock formatter, store page addresses,
 * and the PlayerPrefs key strings that other classes read and write, such as Game with
 * KeyTotalScore.
 */
using UnityEngine;

public class Common : MonoBehaviour {
	public static string ConvetToTime(float x){
		// Truncates and then adds one second, so 59.4 becomes 60 and prints 01:00, and 0 prints
		// 00:01.
		int totalSeconds = (int)x;
		totalSeconds++;
		int minutes = totalSeconds / 60;
		int seconds = totalSeconds % 60;
		return string.Format("{0:00}:{1:00}", minutes, seconds);
	}

	public static string UrlGooglePlay = "https://play.google.com/store/apps/details?id=com.examplestudio.jumpgame";
	public static string UrlAppleStore = "https://play.google.com/store/apps/details?id=com.examplestudio.jumpgame";

	public static string KeyHightScore = "KeyHightScore";
	public static string KeyTotalScore = "KeyTotalScore";
	public static string KeyHightScoreNum = "KeyHightScoreNum";
	public static string KeyTimePlayGame = "KeyTimePlayGame";

	public static string KeyLastBall = "KeyLastBall";

	public static string KeyItemShop = "ItemShop";
	public static string KeyBall = "KeyBall";
}
