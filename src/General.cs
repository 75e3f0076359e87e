/*
 * Runs one level's play session. Start sets the passenger target from the scene name and resets
 * shared state. Update polls each frame for the end conditions, the ad timers and the camera and
 * label state. Deliveries arrive through the static passengercounters, which PassengerAI
 * increments, and a loss arrives through BusCollider.gameover. Pausing means Time.timeScale = 0;
 * the resume, quit-no and control-selection buttons undo it, and so does Start on the next scene
 * load. A completed level writes the next level's unlock flag to PlayerPrefs, which the
 * SelectLevel methods here and in MainMenu read.
 */
using UnityEngine;
using StartApp;
using UnityEngine.Advertisements;

public class General : MonoBehaviour {

	public GameObject controlspanel;

	public GameObject rickshaw;

	public GameObject innercam;

	public GameObject maincamera;

	public GameObject mapcamera;

	public UIPanel controlsselectionpanel;

	public UIPanel gameoverpanel;

	public UIPanel levelcompletedpanel;

	public UIPanel quitgamepanel;

	public UIPanel pausegamepanel;

	public UILabel speedLabel;

	public UILabel passengersRemainingLabel;

	public GameObject viewvideoadlabel;

	public AudioClip fullsong;
	
	/// <summary>
	/// Set only when a video ad is actually shown from the offer label; it starts the videoadtimer
	/// countdown in Update.
	/// </summary>
	bool videoadisshowing;

	float videoadtimer = 15.0f;

	/// <summary>
	/// Seconds of scaled time spent in the inner view before the song offer label appears; it
	/// counts down once and is never reset.
	/// </summary>
	float songtimer = 30.0f;

	/// <summary>
	/// Seconds the offer label stays visible before Update hides it.
	/// </summary>
	float labeltimer = 10.0f;

	/// <summary>
	/// At most one steering flag is true, and both false means button controls; the Select*Controls
	/// methods keep them exclusive. Static fields outlive scene loads, so Start clears them.
	/// </summary>
	public static bool useAccelerometerForSteer;

	public static bool steeringWheelControl;

	/// <summary>
	/// Passengers delivered in this level; being static it survives scene loads, so Start must zero
	/// it.
	/// </summary>
	public static int passengercounters;

	int requiredpassengers;

	bool gameover;

	bool pausegame;

	bool levelcompleted;

	bool onceagain;

	/// <summary>
	/// Shared by the game-over and level-complete branches, so at most one end-of-level ad is shown
	/// per scene load.
	/// </summary>
	bool once;

	bool songplayed;

	bool quitgamead;

	bool restoresteering;

	/// <summary>
	/// Grace period, in scaled seconds, between the last delivery and the level-complete screen.
	/// </summary>
	float levelcompletiontimer = 2.0f;

	/// <summary>
	/// Restart and menu buttons are pressed while timeScale is 0, and timeScale carries over to the
	/// new scene, so Start must set it back to 1.
	/// </summary>
	void Start () {
		innercam.SetActive (false);
		passengercounters = 0;
		gameover = false;
		controlsselectionpanel.alpha = 0.0f;
		useAccelerometerForSteer = false;
		steeringWheelControl = false;
		Time.timeScale = 1.0f;

		// Target deliveries per scene name, e.g. Level 9 needs 5. A name not listed leaves
		// requiredpassengers at 0, which already equals the zeroed counter, so that level
		// completes after the 2 s grace period.
		if(Application.loadedLevelName == "Level 1"){
			requiredpassengers = 1;
		}

		if(Application.loadedLevelName == "Level 2"){
			requiredpassengers = 1;
		}

		if(Application.loadedLevelName == "Level 3"){
			requiredpassengers = 2;
		}

		if(Application.loadedLevelName == "Level 4"){
			requiredpassengers = 2;
		}

		if(Application.loadedLevelName == "Level 5"){
			requiredpassengers = 3;
		}

		if(Application.loadedLevelName == "Level 6"){
			requiredpassengers = 3;
		}

		if(Application.loadedLevelName == "Level 7"){
			requiredpassengers = 4;
		}

		if(Application.loadedLevelName == "Level 8"){
			requiredpassengers = 4;
		}

		if(Application.loadedLevelName == "Level 9"){
			requiredpassengers = 5;
		}

		if(Application.loadedLevelName == "Level 10"){
			requiredpassengers = 5;
		}

		if(Application.loadedLevelName == "Level 11"){
			requiredpassengers = 2;
		}

		if(Application.loadedLevelName == "Level 12"){
			requiredpassengers = 2;
		}

		if(Application.loadedLevelName == "Level 13"){
			requiredpassengers = 3;
		}

		if(Application.loadedLevelName == "Level 14"){
			requiredpassengers = 3;
		}

		if(Application.loadedLevelName == "Level 15"){
			requiredpassengers = 7;
		}
	
	}
	
	void Update () {

		// Hides the video offer label 10 s after it appears.
		if(viewvideoadlabel.activeInHierarchy){
			if(labeltimer >= 0){
				labeltimer -= Time.deltaTime;
			}
			if(labeltimer <= 0){
				viewvideoadlabel.SetActive(false);
			}
		}

		// In the inner camera, an unlocked song plays once per switch into that view; toggleCamera
		// clears songplayed. While the song is locked, 30 s spent in this view brings up the video
		// offer once.
		if(innercam.activeInHierarchy){
			if(PlayerPrefs.GetInt("FullSong")==1){
				if(!songplayed){
					innercam.GetComponent<AudioSource>().PlayOneShot(fullsong);
					songplayed = true;
				}
			}
			else{
				if(songtimer >= 0){
					songtimer -= Time.deltaTime;
					if(songtimer <= 0){
						viewvideoadlabel.SetActive(true);
					}
				}
			}
		}

		// FullSong is stored 15 s of scaled time after a click on the offer shows a video.
		// Time.deltaTime is 0 at timeScale 0, so the countdown stalls while the game is paused.
		if(videoadisshowing){
			if(videoadtimer >= 0){
				videoadtimer -= Time.deltaTime;
			}
			if(videoadtimer <= 0){
				PlayerPrefs.SetInt("FullSong",1);
			}
		}

		// The map camera is hidden whenever play is frozen, which includes every pause, quit and
		// end panel.
		if(Time.timeScale == 0){
			mapcamera.SetActive(false);
		}
		else{
			mapcamera.SetActive(true);
		}
		
		// The "0" format rounds the speed to a whole number.
		speedLabel.text = rickshaw.GetComponent<RCCCarControllerV2>().speed.ToString("0");

		// Remaining is target minus delivered; e.g. Level 5 (target 3) after one delivery shows 2.
		passengersRemainingLabel.text = (requiredpassengers - passengercounters).ToString();
		
		// Back/Escape freezes play behind the quit dialog; QuitGameNo is the way back.
		if(Input.GetKeyDown(KeyCode.Escape)){
			Time.timeScale = 0;
			quitgamepanel.GetComponent<TweenAlpha>().PlayForward();
			controlspanel.SetActive(false);
		}

		// The check is for equality, so the countdown runs only while delivered equals target, and
		// it stalls at timeScale 0. Once the countdown reaches zero, levelcompleted stays true for
		// the rest of the scene.
		if (passengercounters == requiredpassengers) {
			if(levelcompletiontimer>=0){
				levelcompletiontimer -= Time.deltaTime;
			}

			if(levelcompletiontimer<=0){
				levelcompleted = true;
			
			}

		}

		// Copies the collision flag; gameover is never cleared here, so the branch below then runs
		// every frame until a scene load.
		if (BusCollider.gameover) {
			gameover = true;
		}

		// SelectButtonControls resumes time, so timeScale must be set to 0 after it; the net
		// result each frame is frozen play with the steering flags cleared. If no interstitial is
		// ready, once stays false and the check repeats next frame.
		if (gameover && !pausegame) {
			if(!once){
				if (HZInterstitialAd.isAvailable("default")){
					HZInterstitialAd.show("default");
					once = true;
				}
			}
			SelectButtonControls();
			Time.timeScale=0;
			gameoverpanel.GetComponent<TweenAlpha>().PlayForward();
			controlspanel.SetActive(false);
		}

		// Same per-frame freeze as game over. On the first pass a StartApp ad is shown and the
		// next one preloaded. The unlock writes repeat each frame; Level N sets the flag for Level
		// N+1, and Level 15 sets none.
		if (levelcompleted && !pausegame) {
			if (!once) {
				StartAppWrapper.showAd();
				StartAppWrapper.loadAd();
				once = true;
			}
			SelectButtonControls();
			Time.timeScale = 0;
			levelcompletedpanel.GetComponent<TweenAlpha>().PlayForward();
			controlspanel.SetActive(false);

			if(Application.loadedLevelName == "Level 1"){
				PlayerPrefs.SetInt("Level2",1);
			}
			if(Application.loadedLevelName == "Level 2"){
				PlayerPrefs.SetInt("Level3",1);
			}
			if(Application.loadedLevelName == "Level 3"){
				PlayerPrefs.SetInt("Level4",1);
			}
			if(Application.loadedLevelName == "Level 4"){
				PlayerPrefs.SetInt("Level5",1);
			}
			if(Application.loadedLevelName == "Level 5"){
				PlayerPrefs.SetInt("Level6",1);
			}
			if(Application.loadedLevelName == "Level 6"){
				PlayerPrefs.SetInt("Level7",1);
			}
			if(Application.loadedLevelName == "Level 7"){
				PlayerPrefs.SetInt("Level8",1);
			}
			if(Application.loadedLevelName == "Level 8"){
				PlayerPrefs.SetInt("Level9",1);
			}
			if(Application.loadedLevelName == "Level 9"){
				PlayerPrefs.SetInt("Level10",1);
			}
			if(Application.loadedLevelName == "Level 10"){
				PlayerPrefs.SetInt("Level11",1);
			}
			if(Application.loadedLevelName == "Level 11"){
				PlayerPrefs.SetInt("Level12",1);
			}
			if(Application.loadedLevelName == "Level 12"){
				PlayerPrefs.SetInt("Level13",1);
			}
			if(Application.loadedLevelName == "Level 13"){
				PlayerPrefs.SetInt("Level14",1);
			}
			if(Application.loadedLevelName == "Level 14"){
				PlayerPrefs.SetInt("Level15",1);
			}
		}
	}

	/// <summary>
	/// If no video is ready, the label just disappears; songtimer has already expired, so the offer
	/// does not return.
	/// </summary>
	public void OnLabelClick(){
		viewvideoadlabel.SetActive(false);
		if(HZVideoAd.isAvailable("default")){
			HZVideoAd.show("default");
			videoadisshowing = true;
		}
	}

	/// <summary>
	/// Both promo buttons open a store page through Application.OpenURL, leaving the game.
	/// </summary>
	public void BikeGameAdButton(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.alsaro.hummer.snow.drift.war");
	}
	
	public void RickshawGameAdButton(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.alsaro.snowwinter.rollercoaster.apps");
	}

	/// <summary>
	/// Entering the inner view clears songplayed, so an unlocked song plays again on each switch
	/// in.
	/// </summary>
	public void toggleCamera(){
		if (maincamera.activeInHierarchy) {
			innercam.SetActive(true);
			maincamera.SetActive(false);
			songplayed = false;
		} else {
			innercam.SetActive(false);
			maincamera.SetActive(true);
		}
	}

	/// <summary>
	/// Reloads the current scene by index; its Start then resets timeScale and the counters.
	/// </summary>
	public void restartlevelbutton(){
		Application.LoadLevel (Application.loadedLevel);
	}

	public void MainMenuButton(){
		Application.LoadLevel (0);
	}

	/// <summary>
	/// The steering-wheel UI is swapped for buttons during the pause; restoresteering makes
	/// ResumeGameButton restore the steering wheel.
	/// </summary>
	public void PauseGameButton(){
		// Unity Ads is asked to show an ad on every pause.
		Advertisement.Show ();
		pausegame = true;
		pausegamepanel.GetComponent<TweenAlpha> ().PlayForward ();
		
		if (steeringWheelControl) {
			SelectButtonControls ();
			restoresteering=true;
		}
		Time.timeScale = 0;
		controlspanel.SetActive (false);
	}

	public void ResumeGameButton(){
		pausegame = false;
		pausegamepanel.GetComponent<TweenAlpha> ().PlayReverse ();
		Time.timeScale = 1;
		controlspanel.SetActive (true);

		if(restoresteering){
			SelectSteeringControls ();
		}

	}

	/// <summary>
	/// Loads build index 0, as MainMenuButton does.
	/// </summary>
	public void NextLevelButton(){
		Application.LoadLevel (0);
	}

	public void QuitGameYes(){
		Application.Quit();
	}

	/// <summary>
	/// Closes the quit dialog and unfreezes play.
	/// </summary>
	public void QuitGameNo(){
		Time.timeScale = 1;
		quitgamepanel.GetComponent<TweenAlpha>().PlayReverse();
		controlspanel.SetActive(true);
		quitgamead = false;
	}

	/// <summary>
	/// Freezes play while the control choice is shown; any Select*Controls call closes it and
	/// resumes.
	/// </summary>
	public void controlsselectionbutton(){
		controlspanel.SetActive (false);
		controlsselectionpanel.alpha = 1.0f;
		Time.timeScale = 0;
	}

	public void SelectTiltControls(){
		Time.timeScale = 1;
		controlspanel.SetActive (true);
		controlsselectionpanel.alpha = 0.0f;
		useAccelerometerForSteer = true;
		steeringWheelControl = false;
	}

	public void SelectSteeringControls(){
		Time.timeScale = 1;
		controlspanel.SetActive (true);
		controlsselectionpanel.alpha = 0.0f;
		steeringWheelControl = true;
		useAccelerometerForSteer = false;
	}
	
	/// <summary>
	/// Also called by the pause and end screens, which set timeScale back to 0 right after its
	/// resume.
	/// </summary>
	public void SelectButtonControls(){
		Time.timeScale = 1;
		controlspanel.SetActive (true);
		controlsselectionpanel.alpha = 0.0f;
		steeringWheelControl = false;
		useAccelerometerForSteer = false;
	}

	/// <summary>
	/// Each SelectLevelN loads build index N+1 only when Level N's flag is 1. PlayerPrefs returns 0
	/// for a missing key, so clicks on locked levels are ignored.
	/// </summary>
	public void SelectLevel2(){
		if (PlayerPrefs.GetInt ("Level2") == 1) {
			Application.LoadLevel(3);
		}
	}

	public void SelectLevel3(){
		if (PlayerPrefs.GetInt ("Level3") == 1) {
			Application.LoadLevel(4);
		}
	}

	public void SelectLevel4(){
		if (PlayerPrefs.GetInt ("Level4") == 1) {
			Application.LoadLevel(5);
		}
	}

	public void SelectLevel5(){
		if (PlayerPrefs.GetInt ("Level5") == 1) {
			Application.LoadLevel(6);
		}
	}
	public void SelectLevel6(){
		if (PlayerPrefs.GetInt ("Level6") == 1) {
			Application.LoadLevel(7);
		}
	}

	public void SelectLevel7(){
		if (PlayerPrefs.GetInt ("Level7") == 1) {
			Application.LoadLevel(8);
		}
	}

	public void SelectLevel8(){
		if (PlayerPrefs.GetInt ("Level8") == 1) {
			Application.LoadLevel(9);
		}
	}

	public void SelectLevel9(){
		if (PlayerPrefs.GetInt ("Level9") == 1) {
			Application.LoadLevel(10);
		}
	}

	public void SelectLevel10(){
		if (PlayerPrefs.GetInt ("Level10") == 1) {
			Application.LoadLevel(11);
		}
	}
	public void SelectLevel11(){
		if (PlayerPrefs.GetInt ("Level11") == 1) {
			Application.LoadLevel(12);
		}
	}
	
	public void SelectLevel12(){
		if (PlayerPrefs.GetInt ("Level12") == 1) {
			Application.LoadLevel(13);
		}
	}
	
	public void SelectLevel13(){
		if (PlayerPrefs.GetInt ("Level13") == 1) {
			Application.LoadLevel(14);
		}
	}
	
	public void SelectLevel14(){
		if (PlayerPrefs.GetInt ("Level14") == 1) {
			Application.LoadLevel(15);
		}
	}

	public void SelectLevel15(){
		if (PlayerPrefs.GetInt ("Level15") == 1) {
			Application.LoadLevel(16);
		}
	}
}
