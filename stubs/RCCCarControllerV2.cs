// Stand-in for the outside car controller. Nothing drives the car here but the host, which moves
// its object; speed, in km/h, is worked out from how far the object moved in the last frame.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {

	public float speed;

	Vector3 last;

	void Start () {
		last = transform.position;
	}

	void Update () {
		if (Time.deltaTime > 0) {
			speed = Vector3.Distance (transform.position, last) / Time.deltaTime * 3.6f;
		}
		last = transform.position;
	}
}
