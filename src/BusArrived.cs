using UnityEngine;

/// <summary>
/// A station's trigger. The vehicle's arrival switches on the station's camera; PassengerAI reads
/// isArrived, switches off the camera and map marker, and sets stopparticleeffect.
/// </summary>
public class BusArrived : MonoBehaviour {

	public bool isArrived;

	public bool stopparticleeffect;

	public GameObject camera2;

	public GameObject stationmarker;

	public GameObject particleeffect;

	void Update () {
		if (stopparticleeffect) {
			particleeffect.SetActive (false);
		}
	}

	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Vehicle") {
			isArrived = true;
			camera2.SetActive (true);
		}
	}
}
