/*
 * Keeps its GameObject alive across scene loads from Awake onward.
 */
using UnityEngine;

namespace Misc
{
	public class DontDestroyOnLoad : MonoBehaviour
	{
		private void Awake()
		{
			DontDestroyOnLoad(gameObject);
		}

	}
}
