/*
 * Plays the assigned clip while sound is enabled. The on/off choice is saved in PlayerPrefs, so
 * Start restores it on each launch.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class GameSound : MonoBehaviour
{
	[SerializeField]
	private AudioClip ac;

	[SerializeField]
	private Toggle soundToggle;

	private AudioSource audiosource;

	private void Awake()
	{
		audiosource = GetComponent<AudioSource>();
		audiosource.clip = ac;
	}

	private void Start()
	{
		SetSound(IsSoundOn);
	}

	public void TurnSound()
	{
		if (soundToggle.isOn)
		{
			SetSound(false);
		}
		else
		{
			SetSound(true);
		}
	}

	public void SetSound(bool isOn)
	{
		IsSoundOn = isOn;
		// The toggle shows the inverse of the setting: it is checked when sound is off.
		soundToggle.isOn = !IsSoundOn;
		if (isOn)
		{
			audiosource.Play();
		}
		else
		{
			audiosource.Stop();
		}
	}

	public static bool IsSoundOn
	{
		set
		{
			int intValue = value ? 1 : 0;
			PlayerPrefs.SetInt("Sound", intValue);
		}
		get
		{
			// A missing key reads as 0, so sound starts off on a first run.
			return PlayerPrefs.GetInt("Sound", 0) == 1;
		}
	}
}
