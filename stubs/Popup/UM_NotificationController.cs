// Stand-in for Ultimate Mobile native popups: printed with Debug.Log; the host answers the rate prompt with ChooseRate.
using System;
using SA.Common.Pattern;
using UnityEngine;

public class UM_NotificationController : Singleton<UM_NotificationController>
{
	Action _onRate;

	public void ShowNotificationPoup(string title, string message)
	{
		Debug.Log("[popup] " + title + ": " + message);
	}

	/// <summary>
	/// onRate stays pending until the rate button is pressed with ChooseRate.
	/// </summary>
	public void ShowRatePopup(string title, string rateButton, string postponeButton, Action onRate)
	{
		Debug.Log("[popup] " + title + " [" + rateButton + "] [" + postponeButton + "]");
		_onRate = onRate;
	}

	/// <summary>
	/// Presses the rate button of the prompt shown last.
	/// </summary>
	public void ChooseRate()
	{
		var onRate = _onRate;
		_onRate = null;
		onRate();
	}
}
