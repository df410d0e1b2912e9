using UnityEngine;

public class CarMove : MonoBehaviour {

    public int speed;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // The speed is in units per second along local forward, and a speed of zero leaves the car
        // parked.
        transform.Translate(0, 0, speed * Time.deltaTime);
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "Escape")
        {
            // LevelFailed is started by name on the GameManager, so it runs there even if this car
            // is later destroyed.
            GameObject.Find("GameManager").GetComponent<GameManager>().StartCoroutine("LevelFailed");
        }
    }
}
