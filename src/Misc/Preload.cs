/*
 * Loads build scene 1, replacing the current scene, when this is the only scene loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Misc
{
	public class Preload : MonoBehaviour
	{
		private void Awake()
		{
			if (SceneManager.sceneCount == 1)
			{
				SceneManager.LoadScene(1);
			}
		}
	}
}
