using UnityEngine;

public class HelicopterMove : MonoBehaviour {

    public int moveSpeed;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // The move speed is in units per second along local forward and applies on every frame
        // with no end condition.
        transform.Translate(0, 0, moveSpeed * Time.deltaTime);
	}
}
