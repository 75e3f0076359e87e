/*
 * Moves one passenger from pickup to drop-off. Once the start station reports arrival, it walks
 * toward the vehicle at 1 unit per second and boards on contact. When the destination reports
 * arrival, it is placed at the vehicle, counted in General.passengercounters, walked toward the
 * station and removed.
 */
using UnityEngine;

public class PassengerAI : MonoBehaviour {

	public GameObject startbusstation;
	public GameObject destinationbusstation;
	public GameObject rickshaw;
	Animator anim;
	bool walk;
	public bool onboard;
	float timer=1.8f;
	bool once;

	void Start () {
		onboard = false;
		anim = GetComponent<Animator> ();
	}

	void Update () {

		if (startbusstation.GetComponent<BusArrived> ().isArrived) {
			anim.SetBool ("Walk",true);
			if(!onboard){
				transform.LookAt(rickshaw.transform.position);
				transform.Translate (Vector3.forward * Time.deltaTime);		
			}
			
		}
		
		if (onboard && destinationbusstation.GetComponent<BusArrived>().isArrived) {
			if(!once){
				transform.position = rickshaw.transform.position;
				// Guarded by once, so each passenger adds exactly one delivery.
				General.passengercounters += 1;
				once = true;
			}
			gameObject.transform.LookAt (destinationbusstation.transform.position);
			anim.SetBool ("Walk",true);
			transform.Translate (Vector3.forward * Time.deltaTime);
			if(timer >= 0){
				timer -= Time.deltaTime;
			}
			
			if(timer <= 0){
				destinationbusstation.GetComponent<BusArrived>().stopparticleeffect = true;
				destinationbusstation.GetComponent<BusArrived>().camera2.SetActive(false);
				destinationbusstation.GetComponent<BusArrived>().stationmarker.SetActive(false);
			}
			// Requested every frame; the first request removes the passenger 3 s after arrival,
			// after the 1.8 s marker cleanup above.
			Destroy (gameObject, 3.0f);		
		}

	}

	void OnTriggerEnter(Collider col){

		if (col.gameObject.tag == "Vehicle") {
			onboard = true;
			// Boarding parks the passenger at the world origin and disables its collider, so this
			// trigger cannot fire again.
			gameObject.transform.position = new Vector3(0,0,0);
			gameObject.GetComponent<CapsuleCollider>().enabled=false;
			startbusstation.GetComponent<BusArrived>().stopparticleeffect = true;
			startbusstation.GetComponent<BusArrived>().camera2.SetActive(false);
			startbusstation.GetComponent<BusArrived>().stationmarker.SetActive(false);
		
		}
	}
}
