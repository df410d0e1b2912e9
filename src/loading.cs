using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class loading : MonoBehaviour
{
	public GameObject Mainmenu;
	public GameObject adds_controller;

	// Start is called before the first frame update
	void Start()
	{
		StartCoroutine(st());
		// Resets timeScale to 1 so WaitForSeconds keeps counting even if an earlier scene paused
		// the game.
		Time.timeScale = 1;

	}

	IEnumerator st()
	{
		// The interstitial is requested after 4 seconds and the main menu appears 12 seconds
		// later, 16 seconds in all.
		yield return new WaitForSeconds(4);
		AlternateAdCall.CallInterstitialAd("MainMenu");
		yield return new WaitForSeconds(12);
		Mainmenu.SetActive(true);

		this.gameObject.SetActive(false);
	}

	// Update is called once per frame
	void Update()
	{

	}
}
