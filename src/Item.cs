/*
 * Moves a collectible at a set velocity and spin while it is enabled. Touching a Player-tagged
 * collider spawns an effect and dispatches GetItemEvent, and drifting off the left of the view
 * dispatches ItemInvisibleEvent.
 */
using UnityEngine;
using UnityEngine.UI;
using Lean;
using Events;

public class Item : MonoBehaviour {

	public Vector2 speedVector;
	public float rotateSpeed = 1f;
	public GameObject effectObject;
	private Rigidbody2D myRig;
	private Camera cam;
	public int point = 1;


	void Awake () {
		myRig = GetComponent<Rigidbody2D>();
		cam = FindObjectOfType<Camera>();
	}

	void OnEnable () {
		myRig.velocity = speedVector;
		myRig.angularVelocity = rotateSpeed;
	}

	void OnDisable () {
		myRig.velocity = Vector2.zero;
	}

	void OnTriggerEnter2D (Collider2D col) {
		if (col.tag == "Player") {
			Debug.Log ("Get Item");
			Instantiate (effectObject, transform.position, Quaternion.identity);
			GameEvents.DispatchEvent(new GetItemEvent(gameObject));
		}
	}

	void OnBecameInvisible () {
		if (gameObject.activeSelf) {
			// Items that leave view on any other side dispatch nothing; viewport (0,0) gives the
			// camera's left edge.
			if (transform.position.x < getLeftCameraPos ()) {
				GameEvents.DispatchEvent(new ItemInvisibleEvent(gameObject));
			}
		}
	}


	private float getLeftCameraPos() {
		return cam.ViewportToWorldPoint(new Vector3(0,0,cam.nearClipPlane)).x;
	}

	private void OnDestroy ()
	{
	}
}
