/*
 * Drives the main menu. On start it unlocks as many level buttons as the saved LevelsUnlocked
 * count. Each button handler plays this object's AudioSource first. PlayButton and BackToMM swap
 * the main and levels panels behind AlphaPanel: it fades to opaque over one second, the panels
 * swap, and it fades back over another second. LoadLevel waits one second, shows the loading
 * object and then loads the scene by build index.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {

	public float MaxLevelsUnlocked;
	public GameObject[] LevelsButton;
	public GameObject MainPanel;
	public GameObject LevelsPanel;
	public GameObject AlphaPanel;
	public GameObject loading;
	public AudioClip getReady;



	// Use this for initialization
	void Start () {
	
		Time.timeScale = 1;
		// A missing key reads as 0, which enables no buttons. The saved count must not exceed
		// LevelsButton.Length.
		MaxLevelsUnlocked = PlayerPrefs.GetInt ("LevelsUnlocked");
		Debug.Log(MaxLevelsUnlocked);
		for(int i =0; i<MaxLevelsUnlocked; i++)
		{
			LevelsButton [i].GetComponent<Button> ().interactable = true;
		}

		// Starts the overlay fully transparent, so the first CrossFadeAlpha to 1 fades in from
		// clear.
		AlphaPanel.GetComponent<CanvasRenderer> ().SetAlpha (0);

	
	}

	public void LoadLevel(int no){

		gameObject.GetComponent<AudioSource> ().Play ();

		StartCoroutine ("LoadLevelDelay", no);

	}

	public IEnumerator LoadLevelDelay(int level){
	
		yield return new WaitForSeconds (1);
		loading.SetActive (true);
		Application.LoadLevel (level);

		}



	public IEnumerator FadeToLS(){
		
		AlphaPanel.SetActive (true);
		// The third argument makes the fade ignore Time.timeScale.
		AlphaPanel.GetComponent<Image> ().CrossFadeAlpha (1, 1, true);
		yield return new WaitForSeconds(1);
		

		LevelsPanel.SetActive (true);
		MainPanel.SetActive (false);
		AlphaPanel.GetComponent<Image> ().CrossFadeAlpha (0, 1, true);
		yield return new WaitForSeconds(1);
		AlphaPanel.SetActive (false);
		// Resetting the renderer alpha leaves the overlay transparent for the next fade.
		AlphaPanel.GetComponent<CanvasRenderer> ().SetAlpha (0);

		
	}
	
	public IEnumerator FadeToMM(){
		
		AlphaPanel.SetActive (true);
		AlphaPanel.GetComponent<Image> ().CrossFadeAlpha (1, 1, true);
		yield return new WaitForSeconds(1);

		LevelsPanel.SetActive (false);
		MainPanel.SetActive (true);
		AlphaPanel.GetComponent<Image> ().CrossFadeAlpha (0, 1, true);
		yield return new WaitForSeconds(1);
		AlphaPanel.SetActive (false);
		AlphaPanel.GetComponent<CanvasRenderer> ().SetAlpha (0);
		
	}


	// Update is called once per frame
	void Update () {
	
	}

	public void PlayButton(){
		gameObject.GetComponent<AudioSource> ().Play ();

		StartCoroutine ("FadeToLS");

	}

	public void More(){

		gameObject.GetComponent<AudioSource> ().Play ();
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");

	}

	public void Rate(){
		
		gameObject.GetComponent<AudioSource> ().Play ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game");	

	}

	public void BackToMM(){
		gameObject.GetComponent<AudioSource> ().Play ();
		StartCoroutine ("FadeToMM");
	}

}
