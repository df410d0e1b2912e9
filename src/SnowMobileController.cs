/*
 * Applies force along world back, forward, left or right on the frame S, W, A or D goes down, so
 * holding a key pushes only once. S uses this object's own Rigidbody, while the other keys also
 * search its parents.
 */
using UnityEngine;

public class SnowMobileController : MonoBehaviour {


	public float force = 20f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetKeyDown ("s")) {
			
			gameObject.GetComponent<Rigidbody>().AddForce(Vector3.back * force );
		}
		
		if (Input.GetKeyDown ("w")) {
			
			gameObject.GetComponentInParent<Rigidbody>().AddForce(Vector3.forward * force);
		}
		
		if (Input.GetKeyDown ("a")) {
			
			gameObject.GetComponentInParent<Rigidbody>().AddForce(Vector3.left * force);
		}
		
		if (Input.GetKeyDown ("d")) {
			
			gameObject.GetComponentInParent<Rigidbody>().AddForce(Vector3.right * force);
		}
	}
}
