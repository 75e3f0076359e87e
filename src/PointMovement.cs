/*
 * Moves forward 1 unit per second and destroys itself after 0.6 s.
 */
using UnityEngine;

public class PointMovement : MonoBehaviour {

	void Start () {
		Destroy (gameObject, 0.6f);
	}
	
	void Update () {
		transform.Translate (Vector3.forward * Time.deltaTime);	
	}
}
