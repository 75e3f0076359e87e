/*
 * Keeps the station at index next active every frame, starting with the first.
 */
using UnityEngine;

public class Rickshaw : MonoBehaviour {
	
	public int next;

	public GameObject[] stations;
	
	void Start () {
		next = 0;
	}

	void Update () {
		stations[next].SetActive(true);
	}
}
