using UnityEngine;

public class EnemyEscape : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}


    void OnTriggerEnter(Collider col)
    {
        Debug.Log("Escape");
        // Only objects tagged Car react; anything else only logs the message.
        if (col.gameObject.tag == "Car")
        {
            // Setting the speed to five starts a parked car moving, and the trigger removes itself
            // so this happens once.
            col.gameObject.GetComponent<CarMove>().speed = 5;
            Destroy(this.gameObject);
        }
    }
}
