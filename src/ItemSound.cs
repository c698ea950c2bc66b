/*
 * Plays the attached AudioSource once on Awake when GameSound.IsSoundOn is true.
 */
using UnityEngine;

public class ItemSound : MonoBehaviour {

	private AudioSource audioSource;

	void Awake () {
		audioSource = GetComponent<AudioSource> ();
		if (GameSound.IsSoundOn) {
			audioSource.Play ();
		}
	}
}
