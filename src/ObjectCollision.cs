/*
 * Turns Enemy-tagged bodies that hit this object into ragdolls and counts them off
 * GameManager.EnemiesLeft. failedtrue is a static flag that is shared with KnotHit, and Start
 * clears it when map1Part is 6 or 8. One second after each hit, the level completes if no enemies
 * remain and the flag is clear. If the flag is set, the enemy's AfterDeath runs instead.
 */
using UnityEngine;
using System.Collections;

public class ObjectCollision : MonoBehaviour {

	public static bool failedtrue;

	// Use this for initialization
	void Start () {


		if (GameObject.Find ("GameManager").GetComponent<GameManager>().map1Part == 6) {
			
			
			failedtrue = false;
			
		}
		if (GameObject.Find ("GameManager").GetComponent<GameManager>().map1Part == 8) {

			
			failedtrue = false;
			
		}


	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter (Collision col)
	{
	
		// The ragdolled check stops a second contact from the same body from decrementing the
		// count twice.
		if (col.transform.tag == "Enemy" && !col.transform.GetComponentInParent<RagdollHelper>().ragdolled) {

			Debug.Log ("FallCube");

			col.transform.GetComponentInParent<CharacterController>().enabled = false;
				
			col.transform.GetComponentInParent<Enemy>().Speed = 0;

			col.transform.GetComponentInParent<RagdollHelper>().ragdolled = true;
			
	
			// Destroys the hit body's root object after three seconds, leaving the ragdoll visible
			// until then.
			Destroy(col.gameObject.GetComponent<Hit_Body>().RootObject, 3.0F);

			GameObject.Find ("GameManager").GetComponent<GameManager>().EnemiesLeft--;

			StartCoroutine("CheckForLeftEnemies",col);
		
			
		}


	}

	public IEnumerator CheckForLeftEnemies(Collision col){

		yield return new WaitForSeconds (1);
		if (GameObject.Find ("GameManager").GetComponent<GameManager>().EnemiesLeft <= 0 && failedtrue == false) {

			
			GameObject.Find ("GameManager").GetComponent<GameManager>().StartCoroutine ("LevelComplete");
		} else if(failedtrue == true){
			col.gameObject.GetComponentInParent<DamageManager> ().AfterDeath ();
		}
		
	}

}
