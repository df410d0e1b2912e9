using UnityEngine;

public class collidefailed : MonoBehaviour
{

	public GameObject endingcamera;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag=="Enemy")
		{
			endingcamera.SetActive(true);
			// Find only returns active objects, so this check skips objects already hidden.
			if (GameObject.Find("InGameUI"))
			{
				GameObject.Find("InGameUI").SetActive(false);
			}
			if (GameObject.Find("Player"))
			{
				GameObject.Find("Player").SetActive(false);
			}

			// The ending camera runs for 3 seconds before the level-failed coroutine starts on the
			// GameManager.
			Invoke("failed", 3);
		}
	}

	public void failed()
	{
		GameObject.Find("GameManager").GetComponent<GameManager>().StartCoroutine("LevelFailed");

	}

}
