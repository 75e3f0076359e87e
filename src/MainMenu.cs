/*
 * Drives the menu scene. Buttons tween panels in and out, and picking an unlocked level shows an
 * ad and the loading panel, then loads that level's scene after a short delay. Unlock state lives
 * only in the PlayerPrefs keys Level2 to Level15, which General sets when a level is completed.
 * Update polls those keys every frame and hides the matching lock sprites. The choice passes from
 * the click to Update through timercheck and a timerN flag, because the load waits for the
 * countdown.
 */
using UnityEngine;
using StartApp;

public class MainMenu : MonoBehaviour {

	public UIPanel mainmenupanel;

	public UIPanel selectlevelpanel;

	public UIPanel loadingscreenpanel;

	public UIPanel quitgamepanel;

	public UIPanel adpanel;

	public GameObject admobAD;

	/// <summary>
	/// Lock overlays for levels 2 to 15; level 1 has none. A lock is hidden by zero alpha, and this
	/// class never shows it again.
	/// </summary>
	public UISprite lock2;
	public UISprite lock3;
	public UISprite lock4;
	public UISprite lock5;
	public UISprite lock6;
	public UISprite lock7;
	public UISprite lock8;
	public UISprite lock9;
	public UISprite lock10;
	public UISprite lock11;
	public UISprite lock12;
	public UISprite lock13;
	public UISprite lock14;
	public UISprite lock15;

	public UISprite selectlevelsprite;

	/// <summary>
	/// Any SelectLevel method sets this to start the load countdown; nothing here clears it.
	/// </summary>
	public bool timercheck;

	/// <summary>
	/// timerN means that level N's scene, build index N+1, loads when the countdown ends.
	/// </summary>
	public bool timer1;

	public bool timer2;

	public bool timer3;

	public bool timer4;

	public bool timer5;
	
	public bool timer6;
	
	public bool timer7;
	
	public bool timer8;
	
	public bool timer9;

	public bool timer10;
	
	public bool timer11;
	
	public bool timer12;
	
	public bool timer13;
	
	public bool timer14;
	
	public bool timer15;

	/// <summary>
	/// Delay, in scaled seconds, between a level click and the scene load, during which the loading
	/// panel is shown.
	/// </summary>
	public float timer = 2.5f;

	void Start () {

	}
	
	void Update () {

		// Escape opens the quit dialog with the ad panel, like QuitGameButton, but without fading
		// out the main menu.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			quitgamepanel.GetComponent<TweenAlpha>().PlayForward();
			adpanel.alpha = 1.0f;
		}

		// The keys are read every frame, so a lock disappears as soon as its key is 1; a key never
		// written reads 0 and keeps its lock.
		if(PlayerPrefs.GetInt ("Level2") == 1){
			lock2.alpha = 0.0f;
		}
		
		if(PlayerPrefs.GetInt ("Level3") == 1){
			lock3.alpha = 0.0f;
		}
		
		if(PlayerPrefs.GetInt ("Level4") == 1){
			lock4.alpha = 0.0f;
		}
		
		if(PlayerPrefs.GetInt ("Level5") == 1){
			lock5.alpha = 0.0f;
		}
		
		if(PlayerPrefs.GetInt ("Level6") == 1){
			lock6.alpha = 0.0f;
		}
		
		if(PlayerPrefs.GetInt ("Level7") == 1){
			lock7.alpha = 0.0f;
		}
		
		if(PlayerPrefs.GetInt ("Level8") == 1){
			lock8.alpha = 0.0f;
		}
		
		if(PlayerPrefs.GetInt ("Level9") == 1){
			lock9.alpha = 0.0f;
		}

		if(PlayerPrefs.GetInt ("Level10") == 1){
			lock10.alpha = 0.0f;
		}
		
		if(PlayerPrefs.GetInt ("Level11") == 1){
			lock11.alpha = 0.0f;
		}
		
		if(PlayerPrefs.GetInt ("Level12") == 1){
			lock12.alpha = 0.0f;
		}
		
		if(PlayerPrefs.GetInt ("Level13") == 1){
			lock13.alpha = 0.0f;
		}
		
		if(PlayerPrefs.GetInt ("Level14") == 1){
			lock14.alpha = 0.0f;
		}
		
		if(PlayerPrefs.GetInt ("Level15") == 1){
			lock15.alpha = 0.0f;
		}

		// Counts only after a level click. At zero, every set timerN flag calls LoadLevel, and
		// this repeats each frame until the scene changes. Normally one flag is set, giving build
		// index N+1 for level N.
		if (timercheck) {
			if(timer>=0){
				timer -= Time.deltaTime;
			}
			
			if(timer<=0){
				if(timer1){
					Application.LoadLevel (2);
				}
				
				if(timer2){
					Application.LoadLevel (3);
				}
				
				if(timer3){
					Application.LoadLevel (4);
				}
				if(timer4){
					Application.LoadLevel (5);
				}
				
				if(timer5){
					Application.LoadLevel (6);
				}
				if(timer6){
					Application.LoadLevel (7);
				}
				if(timer7){
					Application.LoadLevel (8);
				}
				if(timer8){
					Application.LoadLevel (9);
				}
				if(timer9){
					Application.LoadLevel (10);
				}
				if(timer10){
					Application.LoadLevel (11);
				}
				if(timer11){
					Application.LoadLevel (12);
				}
				
				if(timer12){
					Application.LoadLevel (13);
				}
				if(timer13){
					Application.LoadLevel (14);
				}
				
				if(timer14){
					Application.LoadLevel (15);
				}
				if(timer15){
					Application.LoadLevel (16);
				}
				
			}
		}

	}

	/// <summary>
	/// BackToMainMenuButton and PlayGameButton mirror each other: one fades the main panel in and
	/// the level list out, the other does the reverse.
	/// </summary>
	public void BackToMainMenuButton(){
		mainmenupanel.GetComponent<TweenAlpha> ().PlayForward ();
		selectlevelpanel.GetComponent<TweenAlpha> ().PlayReverse ();
	}

	public void PlayGameButton(){
		mainmenupanel.GetComponent<TweenAlpha> ().PlayReverse ();
		selectlevelpanel.GetComponent<TweenAlpha> ().PlayForward ();
	}

	/// <summary>
	/// The store buttons in this class each leave the game through Application.OpenURL.
	/// </summary>
	public void MoreGamesButton(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Alsaro+Apps+(Simulation,+Army,+Sniper,+Action,+Games)");
	}

	public void RateUsButton(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.alsaro.drive.wintersnow.taxi.legends");
	}

	public void AdClick(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.alsaro.hummer.snow.drift.war");
	}

	/// <summary>
	/// Opens the quit dialog over a faded-out main menu and shows the ad panel; QuitGameNoButton
	/// reverses all three.
	/// </summary>
	public void QuitGameButton(){
		quitgamepanel.GetComponent<TweenAlpha> ().PlayForward ();
		mainmenupanel.GetComponent<TweenAlpha> ().PlayReverse ();
		adpanel.alpha = 1.0f;
	}

	public void QuitGameYesButton(){
		Application.Quit();
	}

	public void QuitGameNoButton(){
		quitgamepanel.GetComponent<TweenAlpha> ().PlayReverse ();
		mainmenupanel.GetComponent<TweenAlpha> ().PlayForward ();
		adpanel.alpha = 0.0f;
	}

	/// <summary>
	/// Hides only the ad panel and leaves the quit dialog open.
	/// </summary>
	public void AdCrossButton(){
		adpanel.alpha = 0.0f;
	}

	/// <summary>
	/// Level 1 needs no unlock check. The method shows a StartApp ad, preloads the next one,
	/// reveals the loading panel, hides the level sprite and arms the countdown for build index 2.
	/// </summary>
	public void SelectLevel1(){

		StartAppWrapper.showAd();
		StartAppWrapper.loadAd();

		loadingscreenpanel.alpha = 1.0f;

		timercheck = true;
		timer1 = true;
		admobAD.SetActive (true);
		selectlevelsprite.alpha = 0.0f;
	}

	/// <summary>
	/// Levels 2 to 15 follow SelectLevel1 only when their flag is 1, so clicks on locked levels do
	/// nothing.
	/// </summary>
	public void SelectLevel2(){
		if (PlayerPrefs.GetInt ("Level2") == 1) {
	
			StartAppWrapper.showAd();
			StartAppWrapper.loadAd();
			
			loadingscreenpanel.alpha = 1.0f;
			
			timercheck = true;
			timer2 = true;
			admobAD.SetActive (true);
			selectlevelsprite.alpha = 0.0f;
		}

	}

	public void SelectLevel3(){
		if (PlayerPrefs.GetInt ("Level3") == 1) {

			StartAppWrapper.showAd();
			StartAppWrapper.loadAd();
			
			loadingscreenpanel.alpha = 1.0f;
			
			timercheck = true;
			timer3 = true;
			admobAD.SetActive (true);
			selectlevelsprite.alpha = 0.0f;
		}
	}

	public void SelectLevel4(){
		if (PlayerPrefs.GetInt ("Level4") == 1) {

			StartAppWrapper.showAd();
			StartAppWrapper.loadAd();
			
			loadingscreenpanel.alpha = 1.0f;
			
			timercheck = true;
			timer4 = true;
			admobAD.SetActive (true);
			selectlevelsprite.alpha = 0.0f;
		}
	}

	public void SelectLevel5(){
		if (PlayerPrefs.GetInt ("Level5") == 1) {

			StartAppWrapper.showAd();
			StartAppWrapper.loadAd();
			
			loadingscreenpanel.alpha = 1.0f;
			
			timercheck = true;
			timer5 = true;
			admobAD.SetActive (true);
			selectlevelsprite.alpha = 0.0f;
		}
	}
	public void SelectLevel6(){
		if (PlayerPrefs.GetInt ("Level6") == 1) {

			StartAppWrapper.showAd();
			StartAppWrapper.loadAd();
			
			loadingscreenpanel.alpha = 1.0f;
			
			timercheck = true;
			timer6 = true;
			admobAD.SetActive (true);
			selectlevelsprite.alpha = 0.0f;
		}
	}

	public void SelectLevel7(){
		if (PlayerPrefs.GetInt ("Level7") == 1) {

			StartAppWrapper.showAd();
			StartAppWrapper.loadAd();
			
			loadingscreenpanel.alpha = 1.0f;
			
			timercheck = true;
			timer7 = true;
			admobAD.SetActive (true);
			selectlevelsprite.alpha = 0.0f;
		}
	}

	public void SelectLevel8(){
		if (PlayerPrefs.GetInt ("Level8") == 1) {

			StartAppWrapper.showAd();
			StartAppWrapper.loadAd();
			
			loadingscreenpanel.alpha = 1.0f;
			
			timercheck = true;
			timer8 = true;
			admobAD.SetActive (true);
			selectlevelsprite.alpha = 0.0f;
		}
	}
	
	public void SelectLevel9(){
		if (PlayerPrefs.GetInt ("Level9") == 1) {
			StartAppWrapper.showAd();
			StartAppWrapper.loadAd();
			
			loadingscreenpanel.alpha = 1.0f;
			
			timercheck = true;
			timer9 = true;
			admobAD.SetActive (true);
			selectlevelsprite.alpha = 0.0f;
		}
	}

	public void SelectLevel10(){
		if (PlayerPrefs.GetInt ("Level10") == 1) {

			StartAppWrapper.showAd();
			StartAppWrapper.loadAd();
			
			loadingscreenpanel.alpha = 1.0f;
			
			timercheck = true;
			timer10 = true;
			admobAD.SetActive (true);
			selectlevelsprite.alpha = 0.0f;
		}
	}

	/// <summary>
	/// Same as the others, except that no StartApp ad is shown or preloaded before the countdown.
	/// </summary>
	public void SelectLevel11(){
		if (PlayerPrefs.GetInt ("Level11") == 1) {

			loadingscreenpanel.alpha = 1.0f;
			
			timercheck = true;
			timer11 = true;
			admobAD.SetActive (true);
			selectlevelsprite.alpha = 0.0f;
		}
	}
	
	public void SelectLevel12(){
		if (PlayerPrefs.GetInt ("Level12") == 1) {

			StartAppWrapper.showAd();
			StartAppWrapper.loadAd();
			
			loadingscreenpanel.alpha = 1.0f;
			
			timercheck = true;
			timer12 = true;
			admobAD.SetActive (true);
			selectlevelsprite.alpha = 0.0f;
		}
	}
	
	public void SelectLevel13(){
		if (PlayerPrefs.GetInt ("Level13") == 1) {

			StartAppWrapper.showAd();
			StartAppWrapper.loadAd();
			
			loadingscreenpanel.alpha = 1.0f;
			
			timercheck = true;
			timer13 = true;
			admobAD.SetActive (true);
			selectlevelsprite.alpha = 0.0f;
		}
	}
	
	public void SelectLevel14(){
		if (PlayerPrefs.GetInt ("Level14") == 1) {

			StartAppWrapper.showAd();
			StartAppWrapper.loadAd();
			
			loadingscreenpanel.alpha = 1.0f;
			
			timercheck = true;
			timer14 = true;
			admobAD.SetActive (true);
			selectlevelsprite.alpha = 0.0f;
		}
	}

	/// <summary>
	/// Level 15 loads build index 16 when its countdown ends.
	/// </summary>
	public void SelectLevel15(){
		if (PlayerPrefs.GetInt ("Level15") == 1) {

			StartAppWrapper.showAd();
			StartAppWrapper.loadAd();
			
			loadingscreenpanel.alpha = 1.0f;
			
			timercheck = true;
			timer15 = true;
			admobAD.SetActive (true);
			selectlevelsprite.alpha = 0.0f;
		}
	}
}
