/*
 * Handles one vehicle's trigger contacts in a scripted sequence. A Car-tagged collider has its
 * guidance turned off, and police and criminal appear two seconds later. An EnemyParent collider
 * switches to the ending camera, hides the in-game UI and the player, plays the stab animation and
 * stops guidance. Staying in a Destination trigger while slower than 2 units per second completes
 * the level.
 */
using UnityEngine;
using System.Collections;

public class VehicleCol : MonoBehaviour {

	public GameObject endingcamera;
	public GameObject bloodparti;

	public GameObject police;
	public GameObject criminal;



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public IEnumerator show(){
	
		yield return new WaitForSeconds (2);
		police.SetActive (true);
		criminal.SetActive (true);
				
	}


	void OnTriggerEnter(Collider col){
		
		if (col.gameObject.tag == "Car") {
	
			// The two-second delay runs in scaled time, like the rest of the sequence.
			StartCoroutine(show());

			Debug.Log("carcollided");
			col.gameObject.GetComponent<guidance>().enabled = false;


		}
		if (col.gameObject.tag == "EnemyParent") {

			

			endingcamera.SetActive(true);
			if(GameObject.Find ("InGameUI")){
				GameObject.Find ("InGameUI").SetActive (false);
					}
			if(GameObject.Find ("Player")){
				GameObject.Find ("Player").SetActive (false);
					}

			col.gameObject.GetComponent<Animator>().Play("stabgeneric");

			col.gameObject.GetComponent<guidance>().enabled = false;
	if (GameObject.Find ("GameManager").GetComponent<GameManager> ().map1Part == 6) {
			// GameObject.Find must find Police in part 6, because only its guidance component is
			// null-checked.
			if(GameObject.Find ("Police").GetComponent<guidance>() != null){
			
			
				GameObject.Find ("Police").GetComponent<guidance>().enabled = false;}
			
			}
			
			// The police death animation and blood play after one second, and LevelFailed starts
			// after four. Invoke looks these methods up by name, so renaming lete or failed breaks
			// the calls without any error.
			Invoke ("lete", 1);
			Invoke ("failed", 4);
			
		}


				}

	public void failed(){
		
		GameObject.Find ("GameManager").GetComponent<GameManager>().StartCoroutine ("LevelFailed");
	}

	public void lete(){
	
		GameObject.Find ("Police").GetComponent<Animator> ().Play ("DeathB");
		bloodparti.SetActive (true);
		

	
}


	void OnTriggerStay(Collider col){

		if (col.gameObject.tag == "Destination") {
		
		// Setting isKinematic right after LevelComplete makes this check fail on later frames, so
		// the coroutine starts only once.
		if ( gameObject.GetComponent<Rigidbody>().velocity.magnitude <2 && !gameObject.GetComponent<Rigidbody>().isKinematic ) {

				GameObject.Find("GameManager").GetComponent<GameManager>().StartCoroutine("LevelComplete");
				gameObject.GetComponent<Rigidbody>().isKinematic = true;
			}

			}

			}

}
