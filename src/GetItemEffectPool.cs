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
		// Caps live effects at maxParticle by despawning the oldest before spawning.
		if (clones.Count >= maxParticle) {
			DespawnPrefab ();
		}

		ParticleSystem PointEffect = LeanPool.Spawn<ParticleSystem> (_GetItemParticles, itemPos, Quaternion.identity, container.transform);

		// Pooled systems may keep particles from an earlier use, so they are cleared before
		// replaying.
		PointEffect.Clear ();
		PointEffect.Play ();

		clones.Add (PointEffect.gameObject);

		return PointEffect;
	}

	public void DespawnPrefab () {
		if (clones.Count > 0) {
			int index = 0;
			GameObject clone = clones[index];
			clones.RemoveAt(index);
			LeanPool.Despawn (clone, 0);
		}
	}

}
