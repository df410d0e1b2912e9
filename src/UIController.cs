/*
 * Runs the in-level UI for scenes 1 and 2 and stores part progress in PlayerPrefs. Awake reads the
 * current part and the highest unlocked part, both defaulting to 1, and shows the matching
 * Level11Parts entry. Start fades in the intro after delaystart seconds, and StartGame switches to
 * the in-game UI and starts part-specific enemy behaviour. Update feeds the scope slider into the
 * gun's zoom and shows the ammo count. The complete, failed and pause handlers share isPause,
 * Time.timeScale and addsshow, and LoadNextLevel saves the next part before reloading.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIController : MonoBehaviour {

	public GameObject Canvas;

	public GameObject fade;

	public GameObject showCamUI;


	public GameObject BasicInput;
	public GameObject SnowMobileUI;
	public GameObject OnFootUI;
	public GameObject DriveMobUI;
	public GameObject ScopeZoomSlider;
	public GameObject ScopeTexture;
	public GameObject FireButton;
	public GameObject FPSInput;

	public GameObject InGameUI;
	public GameObject PauseUI;
	public GameObject LevelCompleteP;
	public GameObject LevelFailedP;

	/// <summary>
	/// Static, so one value is shared by every instance and can be read as UIController.isPause.
	/// </summary>
	public static bool isPause;

	public GameObject AmmoText;
	public GameObject Gun;

	public GameObject EnemyAlertedText;

	public GameObject HealthBar;
	/// <summary>
	/// Seconds that fadein waits before playing the fade object's EasyTween animation.
	/// </summary>
	public int delaystart = 12;

	/// <summary>
	/// This is a 1-based part number. ActivateLvl11Part subtracts one to get the array index, so
	/// part 3 shows Level11Parts[2].
	/// </summary>
	public int currentScenePart;
	public int MaxSceneOne;
	public int MaxSceneTwo;

	public bool gameui;
	/// <summary>
	/// Limits the complete and failed screens to one interstitial per scene load, because Awake
	/// resets this flag.
	/// </summary>
	public bool addsshow;

	public GameObject[] Level11Parts;
	
	// Use this for initialization
	void Awake () {

		gameui = true;
		addsshow = false;
		isPause = false;
		// Time.timeScale persists across scene loads, and the handlers below set it to 0 before
		// Restart or LoadNextLevel reload the scene.
		Time.timeScale = 1;

		//if loaded level 1 gets MaxScene & current scene unlocked plus total amount of unlocked Scenes
		if (Application.loadedLevel == 1) {
			
			MaxSceneOne = PlayerPrefs.GetInt ("MaxSceneOne", 1);

			currentScenePart = PlayerPrefs.GetInt ("CurrentSceneOne", 1);
			
			Debug.Log ("Level 1 Part :" + currentScenePart);
			Debug.Log ("Max Parts Unlocked " + MaxSceneOne);
		}
		//if loaded level 2 gets MaxScene & current scene unlocked plus total amount of unlocked Scenes
		if (Application.loadedLevel == 2) {
			
			MaxSceneTwo = PlayerPrefs.GetInt  ("MaxSceneTwo", 1);
			
			Debug.Log ("Max Parts Unlocked " + MaxSceneTwo);
			
			currentScenePart = PlayerPrefs.GetInt ("CurrentSceneTwo", 1);
			
			Debug.Log ("Level 2 Part :" + currentScenePart);
		}

		// Runs in every scene. Outside scenes 1 and 2, currentScenePart keeps its Inspector value,
		// which must be at least 1.
		ActivateLvl11Part ();

	}


	// Update is called once per frame
	void Update () {

		//Level 1 2 scope ammo
		if (Application.loadedLevel == 1 || Application.loadedLevel == 2 ) {
			
			// The slider value is truncated to a whole zoom level each frame; for example, 2.7
			// becomes 2.
			FPSInput.GetComponent<FPSInputController>().gunHanddle.ZoomAdjust ((int)ScopeZoomSlider.GetComponent<Slider>().value);
			
			// Shows the ammo as loaded over clip, for example 5/10.
			AmmoText.GetComponent<Text> ().text = Gun.GetComponent<Gun> ().AmmoIn + "/" + Gun.GetComponent<Gun> ().Clip;
		
		}
		// Re-hides the in-game UI every frame after a complete or failed screen, so nothing can
		// bring it back.
		if (gameui == false) {
			InGameUI.SetActive (false);
				}
	
	}
	void Start(){
		StartCoroutine (fadein ());
	}

	
	public IEnumerator fadein(){
	

		// WaitForSeconds uses scaled time, so this fade is held back while timeScale is 0.
		yield return new WaitForSeconds (delaystart);
		fade.GetComponent<EasyTween> ().OpenCloseObjectAnimation ();
	
	}

	public void StartGame(){

		fade.gameObject.SetActive (false);
		showCamUI.SetActive(false);
		InGameUI.SetActive (true);


		//Level 1 Manual cover movement
		if (GameObject.Find ("GameManager").GetComponent<GameManager> ().map1Part == 1) {
			
			GameObject.Find ("Prison02").GetComponent<Enemy> ().isRoam = true;
			
		}
		if(GameObject.Find ("GameManager").GetComponent<GameManager> ().map1Part == 2){
			
			GameObject.Find ("Prison02").GetComponent<Enemy> ().isRoam = true;
			GameObject.Find ("Prisoner03").GetComponent<Enemy> ().isRoam = true;
		}
		//Manual Cover Movement for Non shooters
		if(GameObject.Find ("GameManager").GetComponent<GameManager> ().map1Part == 5 || GameObject.Find ("GameManager").GetComponent<GameManager> ().map1Part == 7 || GameObject.Find ("GameManager").GetComponent<GameManager> ().map1Part == 9|| GameObject.Find ("GameManager").GetComponent<GameManager> ().map1Part == 12 || GameObject.Find ("GameManager").GetComponent<GameManager> ().map1Part == 15){
			
			// These parts start attacking through GameManager's StartAttack coroutine, not through
			// per-enemy roaming.
			GameObject.Find ("GameManager").GetComponent<GameManager> ().StartCoroutine ("StartAttack");
		}

		//disable level cameras
		if (GameObject.Find ("LevelCam")) {

			// Find returns only active objects, so a camera that is missing or already off is
			// skipped.
			GameObject.Find ("LevelCam").SetActive(false);
				}
		if (GameObject.Find ("cam2")) {
			
			GameObject.Find ("cam2").SetActive(false);
		}





		//Level 1 : Activate Movement Part 6 10
		
		if (GameObject.Find ("GameManager").GetComponent<GameManager> ().map1Part == 6 || GameObject.Find ("GameManager").GetComponent<GameManager> ().map1Part == 10) {
			
			
			GameObject.Find ("stabpolice").GetComponent<guidance> ().enabled = true;
			GameObject.Find ("Prison04").GetComponent<guidance> ().enabled = true;

			// Only Police is null-checked; stabpolice and Prison04 must exist in parts 6 and 10.
			if(GameObject.Find ("Police") != null){
				
				GameObject.Find ("Police").GetComponent<guidance> ().enabled = true;
			}

			
		}
		
	}

	public void ActivateLvl11Part(){
		Level11Parts [currentScenePart-1].SetActive (true);

	}

	public void ScopeToggle(){
	
		FPSInput.GetComponent<FPSInputController> ().gunHanddle.Zoom ();

		// The slider's visibility doubles as the scope-open state and is toggled together with the
		// gun's zoom.
		if (ScopeZoomSlider.activeSelf == false) {
			ScopeZoomSlider.SetActive (true);
		} else {

			ScopeZoomSlider.SetActive (false);
		}


				}

	public void Fire(){
		FPSInput.GetComponent<FPSInputController> ().gunHanddle.Shoot ();
		}

	public void ShowLevelComplete(){

		Canvas.SetActive (true);
		gameui = false;
		if ((Application.loadedLevel == 1 || Application.loadedLevel == 2) && ScopeZoomSlider.activeSelf) {

			// Closes the scope only when it is open; the slider shows while it is.
			ScopeToggle();
				}
		Debug.Log ("UIDisable");
		LevelCompleteP.SetActive (true);
		isPause = true;
		if (Application.loadedLevel == 1 || Application.loadedLevel == 2) {
			
			
			Time.timeScale = 0;
		}

		if(Application.loadedLevel == 1){
			
			// Part 20 of scene 1 and part 5 of scene 2 unlock nothing. Otherwise, finishing part 3
			// with MaxSceneOne at 3 stores 4, while replaying part 2 leaves it unchanged.
			if (currentScenePart != 20) {
				if (currentScenePart >= MaxSceneOne) {
					
					PlayerPrefs.SetInt ("MaxSceneOne", currentScenePart + 1);
				}
			}
		} else if(Application.loadedLevel == 2){
					if (currentScenePart != 5) {
						if (currentScenePart >= MaxSceneTwo) {
							
							PlayerPrefs.SetInt ("MaxSceneTwo", currentScenePart + 1);
						}
					}
		}

		if (addsshow == false) {
			
			AlternateAdCall.CallInterstitialAd ("LevelSuccess");
			addsshow = true;
		}

	}
	public void ShowLevelFailed(){
		Canvas.SetActive (true);
		gameui = false;
		if ((Application.loadedLevel == 1 || Application.loadedLevel == 2) && ScopeZoomSlider.activeSelf) {
			
			ScopeToggle();
		}
		LevelFailedP.SetActive (true);
		isPause = true;
		if (Application.loadedLevel == 1 || Application.loadedLevel == 2) {
			
			
			Time.timeScale = 0;
		}
		
		if (addsshow == false) {
			
			AlternateAdCall.CallInterstitialAd ("LevelFail");
			addsshow = true;
		}
	}

	public void EnemyAlertedShow(){
	
		EnemyAlertedText.SetActive (true);
		}

	public void PauseGame(){
		isPause = true;
		InGameUI.SetActive (false);
		PauseUI.SetActive (true);
		GetComponent<AudioSource> ().Play ();
		if (Application.loadedLevel == 1 || Application.loadedLevel == 2) {

		
			Time.timeScale = 0;
		}
		// Unlike the complete and failed screens, pausing requests an interstitial every time,
		// with no addsshow guard.
		AlternateAdCall.CallInterstitialAd("Pause");
	}
	public void ResumeGame(){
		GetComponent<AudioSource> ().Play ();
		isPause = false;
		InGameUI.SetActive (true);
		PauseUI.SetActive (false);
		
		// Only scenes 1 and 2 are frozen on pause, so only they are unfrozen here.
		if (Application.loadedLevel == 1 || Application.loadedLevel == 2) {

		Time.timeScale = 1;
		}
	}

	public void Restart()
	{
		GetComponent<AudioSource> ().Play ();
		Application.LoadLevel (Application.loadedLevel);
	}


	public void BackToMM()
	{
		GetComponent<AudioSource> ().Play ();
		Application.LoadLevel (0);
	}

	public void LoadNextLevel(){
		GetComponent<AudioSource> ().Play ();

		if (Application.loadedLevel == 1) {

			// Parts 1 to 14 of scene 1 save the next part and reload. Part 15 resets scene 2 to
			// part 1 and returns to the menu. Higher parts do nothing here.
			if (currentScenePart < 15) {
				

				PlayerPrefs.SetInt ("CurrentSceneOne", currentScenePart + 1);

					Application.LoadLevel (1);	
			}else if (currentScenePart == 15) {
				
				PlayerPrefs.SetInt ("CurrentSceneTwo", 1);
				
				Application.LoadLevel (0);	
				
			}
		}
		if(Application.loadedLevel == 2){
			 		
			// Scene 2 advances up to part 4 and then returns to the menu without changing
			// CurrentSceneTwo.
			if(currentScenePart <4){
				
				PlayerPrefs.SetInt ("CurrentSceneTwo", currentScenePart + 1);

				Application.LoadLevel (2);
			}else if(currentScenePart == 4){
				
				Application.LoadLevel (0);

				}
			}
		}
	}
