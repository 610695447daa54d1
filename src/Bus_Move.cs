/*
 * Spins the object one degree about its vertical axis every frame.
 */
using UnityEngine;

public class Bus_Move : MonoBehaviour {
	void LateUpdate () {
		transform.Rotate(Vector3.up);
	}
}
