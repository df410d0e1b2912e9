/*
 * Shows the UIController's DriveMobUI while a collider tagged Mobile is inside this object's
 * trigger, and hides it when that collider leaves.
 */
using UnityEngine;

public class FPSCollision : MonoBehaviour {

    public GameObject UIController;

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
        if (col.gameObject.tag == "Mobile")
        {
            UIController.GetComponent<UIController>().DriveMobUI.SetActive(true);
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Mobile")
        {
            // Any one Mobile exit hides it, even if another Mobile collider is still inside.
            UIController.GetComponent<UIController>().DriveMobUI.SetActive(false);
        }
    }
}
