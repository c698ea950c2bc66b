/*
 * Resets the rotation to identity on each physics step, which keeps the object upright.
 */
using UnityEngine;

public class DontRotate : MonoBehaviour {

	private void FixedUpdate(){
	transform.rotation = Quaternion.identity;
	}
}
