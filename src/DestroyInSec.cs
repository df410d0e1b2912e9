using UnityEngine;

public class DestroyInSec : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // The object removes itself five seconds after it starts, whatever else happens to it.
        Destroy(this.gameObject, 5);

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
