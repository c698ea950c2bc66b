using Events;
using Lean;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Spawns pooled copies of item in a row, each anchorOffset.x right of the last, with at most
/// maxPool live at once.
/// </summary>
public class Spawner : MonoBehaviour
{
	[SerializeField]
	protected GameObject item;

	[SerializeField]
	protected GameObject container;

	[SerializeField]
	protected Vector2 anchorOffset;

	[SerializeField]
	protected float spawnSpeed = 1f;

	[SerializeField]
	protected float intersectionDistance = 2f;

	protected float interval = 1f;

	protected float movedDistance;
	protected float colapseTime;

	protected bool isSpawnable;

	/// <summary>
	/// The last spawned item. 
	/// </summary>
	protected GameObject lastSpawnedItem;

	[SerializeField]
	protected int maxPool = 4;

	[SerializeField]
	protected float minOffsetY = 1f;

	protected List<GameObject> clones = new List<GameObject>();

	void Awake()
	{
		GameEvents.AddListener("GameStartedEvent", onGameStart);
		GameEvents.AddListener("DeathEvent", onGameStop);
		GameEvents.AddListener("GetItemEvent", onGetItem);
		GameEvents.AddListener("ReviveEvent", onGameStart);
		GameEvents.AddListener("ItemInvisibleEvent", onItemInvisble);
	}

	void Update()
	{
		if (!isSpawnable) return;
		// Uses frame time, so spawnSpeed 1 reaches interval 1 after one second at any frame rate.
		colapseTime += spawnSpeed * Time.deltaTime;

		if ( colapseTime >= interval )
		{
			SpawnPrefab();

			// Resetting to zero drops any overshoot past interval.
			colapseTime = 0;

			movedDistance += anchorOffset.x;
		}
	}

	void onGameStart( Events.Event e )
	{
		isSpawnable = true;
	}

	void onGameStop( Events.Event e )
	{
		isSpawnable = false;
	}

	void onGetItem( Events.Event e )
	{
		DespawnPrefab(((GetItemEvent)e).item);
	}

	void onItemInvisble( Events.Event e )
	{
		// Only this spawner's own clones are despawned, since every spawner receives the event.
		if(clones.Contains(((ItemInvisibleEvent)e).item))
		{
			DespawnPrefab(((ItemInvisibleEvent)e).item);
		}
	}

	public void SpawnPrefab()
	{
		// At the cap this tick spawns nothing, yet Update still resets the timer.
		if(clones.Count >= maxPool)
		{
			return;
		}

		float offsetY = anchorOffset.y ;

		// Position to Spawn : 
		// If the last spawned item is null, this gameobject is the anchor
		// if not the last spawned item is the anchor
		Vector3 posToSpawn = Vector3.zero;
		if (lastSpawnedItem != null)
		{
			posToSpawn = new Vector3(lastSpawnedItem.transform.position.x + anchorOffset.x, transform.position.y + offsetY, transform.position.z);
		}
		else
		{
			posToSpawn = new Vector3(transform.position.x + anchorOffset.x, transform.position.y + offsetY, transform.position.z);
		}

		// Spawn a specific item
		var spawnedItem = LeanPool.Spawn(item, posToSpawn, Quaternion.identity, null); 
		// Reparented under container after spawning with no parent.
		spawnedItem.transform.parent = container.transform;

		lastSpawnedItem = spawnedItem;

		// clones holds live spawns; both despawn paths remove from it.
		clones.Add(spawnedItem);
	}

	// Method to despawn specific item and dispose from the clones list
	public void DespawnPrefab(GameObject go = null)
	{
		if (go != null)
		{
			if(clones.Contains(go))
			{
				LeanPool.Despawn(go);
				clones.Remove(go);
			}
		}
		else
		{
			if(clones.Count > 0)
			{
				GameObject clone = clones[0]; // Get first clone reference
				clones.RemoveAt(0); // Remove clone reference from list
				LeanPool.Despawn(clone); // Despawn proper

			}
		}
	}

	void OnDestroy()
	{
		GameEvents.RemoveListener("GameStartedEvent", onGameStart);
		GameEvents.RemoveListener("DeathEvent", onGameStop);
		GameEvents.RemoveListener("GetItemEvent", onGetItem);
		GameEvents.RemoveListener("ReviveEvent", onGameStart);
		GameEvents.RemoveListener("ItemInvisibleEvent", onItemInvisble);

	}
}
