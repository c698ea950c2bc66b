/*
 * Destroys its GameObject once its ParticleSystem has no live particles. Without a ParticleSystem,
 * the object stays.
 */
using UnityEngine;

namespace Misc
{
	public class OneShotParticleSystem : MonoBehaviour
	{
		private ParticleSystem _particleSystem;

		private void Start()
		{
			_particleSystem = GetComponent<ParticleSystem>();
		}

		private void Update()
		{
			if (_particleSystem && !_particleSystem.IsAlive())
			{
				Destroy(gameObject);
			}
		}
	}
}
