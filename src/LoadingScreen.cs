/*
 * Initializes the ad SDKs and preloads a video and a StartApp ad, then loads build index 1 after 6
 * s of scaled time.
 */
using UnityEngine;
using StartApp;
using UnityEngine.Advertisements;

public class LoadingScreen : MonoBehaviour {

	float timer = 6.0f;

	void Start () {
		Time.timeScale = 1;
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		HeyzapAds.start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZVideoAd.fetch ("default");
		StartAppWrapper.init ();
		StartAppWrapper.loadAd ();
	}

	void Update () {
		if(timer >= 0){
			timer -= Time.deltaTime;
		}

		if(timer <= 0){
			Application.LoadLevel(1);
		}
	}
}
