/*
 * On Escape release, StartApp gets to handle the back press, and the app quits when it does not.
 */
using UnityEngine;
using StartApp;

public class StartAppBackPlugin : MonoBehaviour {
	
	void Start () {
		StartAppWrapper.loadAd();
	}
	
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape))
		{
			if (!StartAppWrapper.onBackPressed(gameObject.name)) {
				exit ();
			}
		}
	}

	void exit(){
		Application.Quit();
	}
}
