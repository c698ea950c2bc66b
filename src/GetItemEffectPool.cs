/*
 * Plays a pooled particle burst at each collected item's position, parented under the Scoring
 * object.
 */
using UnityEngine;
using Lean;
using System.Collections.Generic;

public class GetItemEffectPool : MonoBehaviour {

	[SerializeField]
	private ParticleSystem _GetItemParticles;

	[SerializeField]
	private GameObject container;

	[SerializeField]
	private int maxParticle = 4;

	List<GameObject> clones = new List<GameObject>();

	void Awake() {
		// Replaces any serialized container with the Scoring object's GameObject.
		container = FindObjectOfType<Gameplay.Score.Scoring>().gameObject;
		Events.GameEvents.AddListener("GetItemEvent", OnGetItem);
	}

	private void OnGetItem (Events.Event e) {
		SpawnPrefab (((Events.GetItemEvent)e).item.transform.position);
	}

	private void OnDestroy () {
		Events.GameEvents.RemoveListener("GetItemEvent", OnGetItem);
	}


	public ParticleSystem SpawnPrefab (Vector3 itemPos) {
		// Once maxParticle clones are tracked (4 by default), the oldest is despawned first, so
		// the list never exceeds that count.
		if (clones.Count >= maxParticle) {
			DespawnPrefab ();
		}

		ParticleSystem pointEffect = LeanPool.Spawn<ParticleSystem> (_GetItemParticles, itemPos, Quaternion.identity, container.transform);

		// Clear and then Play restart a reused pooled system from an empty state.
		pointEffect.Clear ();
		pointEffect.Play ();

		clones.Add (pointEffect.gameObject);

		return pointEffect;
	}

	public void DespawnPrefab () {
		if (clones.Count > 0) {
			GameObject clone = clones[0];
			clones.RemoveAt(0);
			LeanPool.Despawn (clone, 0);
		}
	}

}
