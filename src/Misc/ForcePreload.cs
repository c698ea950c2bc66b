/*
 * Adds scene 0 additively when no Preload component exists yet.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Misc
{
	public class ForcePreload : MonoBehaviour
	{
		void Awake()
		{
			if (FindObjectOfType<Preload>() == null)
			{
				SceneManager.LoadScene(0, LoadSceneMode.Additive);
			}
		}
	}
}
