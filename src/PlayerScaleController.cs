/*
 * Chooses between a normal and a Big Ball set of values at Start and applies it. The set covers
 * the starting height of the child holding the Rigidbody2D, a uniform scale on this object, and
 * the start widths of the base and perfect trails.
 */
using UnityEngine;

public class PlayerScaleController : MonoBehaviour
{
	[SerializeField]
	private TrailRenderer _baseTrailRenderer;

	[SerializeField]
	private TrailRenderer _perfectTrailRenderer;

	[SerializeField]
	private float _normalStartingY;

	[SerializeField]
	private float _normalPlayerScale;

	[SerializeField]
	private float _normalTrailWidth;

	[SerializeField]
	private float _normalPerfectTrailWidth;

	[Header("Big Ball")]

	[SerializeField]
	private float _bigStartingY;

	[SerializeField]
	private float _bigPlayerScale;

	[SerializeField]
	private float _bigTrailWidth;

	[SerializeField]
	private float _bigPerfectTrailWidth;

	void Start()
	{
		string unlockType = "";
		// With unlockType empty, neither name matches, so isBigBall is false and the normal values
		// apply.
		bool isBigBall = unlockType == "Big Ball" || unlockType == "Skins";

		var playerRigidbody = GetComponentInChildren<Rigidbody2D>().gameObject;
		var playerPos = playerRigidbody.transform.position;
		playerRigidbody.transform.position = new Vector3(playerPos.x, !isBigBall ? _normalStartingY : _bigStartingY, playerPos.z);

		transform.localScale = !isBigBall
			? new Vector3(_normalPlayerScale, _normalPlayerScale, _normalPlayerScale)
			: new Vector3(_bigPlayerScale, _bigPlayerScale, _bigPlayerScale);

		_baseTrailRenderer.startWidth = !isBigBall ? _normalTrailWidth : _bigTrailWidth;
		_perfectTrailRenderer.startWidth = !isBigBall ? _normalPerfectTrailWidth : _bigPerfectTrailWidth;
	}
}
