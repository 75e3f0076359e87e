using UnityEngine;

/// <summary>
/// On what the vehicle must not hit, such as a traffic car. General reads gameover.
/// </summary>
public class BusCollider : MonoBehaviour {

	public static bool gameover;

	void Start () {
		// Cleared here because it is static and would otherwise end a restarted level at once.
		gameover = false;
	}

	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Vehicle") {
			gameover = true;
		}
	}
}
