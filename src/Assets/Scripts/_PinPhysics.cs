/*
 * When this pin hits a pin or ball, it moves away from the first contact point at half its current
 * speed.
 */
using UnityEngine;

public class _PinPhysics : MonoBehaviour {

	void Start () {
	}

	void Update () {
	
	}

	void OnCollisionEnter(Collision collision) {
		if (collision.collider.tag == "pin" || collision.collider.tag == "ball") {
			Vector3 dir = (transform.position - collision.contacts [0].point).normalized;
			rigidbody.velocity = dir * rigidbody.velocity.magnitude / 2;
		}
	}
}
