/*
 * Turns the map camera to the bus's heading while keeping its own tilt and roll.
 */
using UnityEngine;

public class MapCameraScript : MonoBehaviour {

	public GameObject bus;

	void Start () {
	
	}

	void Update () {
		transform.eulerAngles = new Vector3 (transform.eulerAngles.x, bus.transform.eulerAngles.y, transform.eulerAngles.z);
	}
}
