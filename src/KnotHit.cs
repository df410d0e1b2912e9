/*
 * Releases a held object when ActivateFall runs: it shows a dedicated camera, makes the object's
 * Rigidbody non-kinematic, and hides the torus, the knot's collider and the game UI. Unless the
 * shared ObjectCollision.failedtrue flag is set, cameraoff restores the action camera and UI two
 * seconds later.
 */
using UnityEngine;
using System.Collections;

public class KnotHit : MonoBehaviour {

	public GameObject Knot;
	public GameObject fall;
	public GameObject torus;
	public GameObject Camera;
	public GameObject GameUI;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void ActivateFall(){

		// The kinematic check makes later calls do nothing once the object is already falling.
		if (fall.GetComponent<Rigidbody> ().isKinematic == true) {
						Camera.SetActive (true);
						if(ObjectCollision.failedtrue == false){
						StartCoroutine (cameraoff ());
							}

						fall.GetComponent<Rigidbody> ().isKinematic = false;

						torus.SetActive (false);
						Knot.GetComponent<SphereCollider> ().enabled = false;

						GameUI.SetActive (false);

				}
		}

	public IEnumerator cameraoff(){

		yield return new WaitForSeconds(2);
		
		Camera.SetActive (false);
		GameObject.Find ("AS_ActionCamera").GetComponent<AS_ActionCamera> ().cameraTemp = true;
		GameObject.Find ("AS_ActionCamera").GetComponent<AS_ActionCamera> ().CameraRestore ();
		GameUI.SetActive (true);

	}
}
