/*
 * Rotates the object by x, y and z degrees per second each frame while allowRotate is set; Start
 * turns that on when the saved CurrentSceneOne part is 3.
 */
using UnityEngine;

public class HelicopterBlades : MonoBehaviour {
    public float x;
    public float y;
    public float z;
    public bool allowRotate;
    // Use this for initialization
    void Start ()
    {
        // GetInt without a default returns 0 when the key is missing, so no part matches.
        if(PlayerPrefs.GetInt("CurrentSceneOne") == 3)
        {
            allowRotate = true;
            gameObject.isStatic = false;
        }
        
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (allowRotate)
        {
            gameObject.transform.Rotate(x * Time.deltaTime, y * Time.deltaTime, z * Time.deltaTime);
        }
        
    }
}
