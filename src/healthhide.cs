using UnityEngine;

public class healthhide : MonoBehaviour
{

	// Start is called before the first frame update
	void Start()
	{
		// The object stays visible only when map1Part is 5, 7, 9, 12 or 15, and is hidden for
		// every other part.
		if (GameObject.Find("GameManager").GetComponent<GameManager>().map1Part==9 || GameObject.Find("GameManager").GetComponent<GameManager>().map1Part == 12 || GameObject.Find("GameManager").GetComponent<GameManager>().map1Part == 15 || GameObject.Find("GameManager").GetComponent<GameManager>().map1Part == 7 || GameObject.Find("GameManager").GetComponent<GameManager>().map1Part == 5)
		{
			this.gameObject.SetActive(true);
		}
		else
		{
			this.gameObject.SetActive(false);

		}
	}

	// Update is called once per frame
	void Update()
	{
		
	}
}
