// Working replacement for Lean Pool: despawned copies of a prefab are kept inactive and reused.
using System.Collections.Generic;
using UnityEngine;

namespace Lean
{
	public static class LeanPool
	{
		// Every copy the pool made, with its prefab.
		static readonly Dictionary<GameObject, GameObject> _prefabs = new Dictionary<GameObject, GameObject>();

		static readonly List<GameObject> _despawned = new List<GameObject>();

		public static T Spawn<T>(T prefab, Vector3 position, Quaternion rotation, Transform parent = null) where T : Component
		{
			return Spawn(prefab.gameObject, position, rotation, parent).GetComponent<T>();
		}

		public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation, Transform parent = null)
		{
			_despawned.RemoveAll(clone => clone == null);
			var clone = _despawned.Find(despawned => _prefabs[despawned] == prefab);
			if (clone != null)
			{
				_despawned.Remove(clone);
				clone.transform.SetParent(parent);
				clone.transform.position = position;
				clone.transform.rotation = rotation;
				clone.SetActive(true);
			}
			else
			{
				clone = Object.Instantiate(prefab, position, rotation, parent);
				_prefabs[clone] = prefab;
			}
			clone.SendMessage("OnSpawn");
			return clone;
		}

		/// <summary>
		/// An object the pool did not make is destroyed.
		/// </summary>
		public static void Despawn(GameObject clone, float delay = 0)
		{
			if (delay > 0)
			{
				Engine.Schedule(delay, () => Despawn(clone));
			}
			else if (_prefabs.ContainsKey(clone))
			{
				clone.SetActive(false);
				_despawned.Add(clone);
			}
			else
			{
				Object.Destroy(clone);
			}
		}
	}
}
