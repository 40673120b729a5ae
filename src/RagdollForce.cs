/*
 * Sets every Rigidbody on this object and its children to startingVelocity at Start; the value is
 * zero by default.
 */
using UnityEngine;

public class RagdollForce : MonoBehaviour {
	
	public Vector3 startingVelocity = Vector3.zero;
	
	void Start () {
		foreach (Rigidbody child in gameObject.GetComponentsInChildren<Rigidbody>()) {
			child.velocity = startingVelocity;
		}
	}
	
	void Update () {
	
	}
}
