/*
 * Shuttles a NavMesh agent between two points, flipping its target when it enters a trigger tagged
 * Point1 or Point2.
 */
using UnityEngine;

public class TrafficCarsAI : MonoBehaviour {

	public GameObject point1;

	public GameObject point2;

	bool headingtopoint2;

	void Start () {
	
	}

	/// <summary>
	/// The destination is set again every frame, so moving a point retargets the car at once.
	/// </summary>
	void Update () {
		// headingtopoint2 starts false, so every car first heads for point1.
		if (headingtopoint2) {
			gameObject.GetComponent<NavMeshAgent> ().SetDestination (point2.transform.position);
		} else {
			gameObject.GetComponent<NavMeshAgent> ().SetDestination (point1.transform.position);
		}
	}

	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Point1") {
			headingtopoint2 = true;
		}

		if (col.gameObject.tag == "Point2") {
			headingtopoint2 = false;
		}
	}
}
