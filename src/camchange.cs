using System.Collections;
using System.Collections.Generic;
using UnityEngine;
 
public class camchange : MonoBehaviour
{

	public GameObject cam2;

    // Start is called before the first frame update
    void Start()
    {
		StartCoroutine(camerachange());
    }
	/// <summary>
	/// Waits 2.5 seconds, then hides this camera object and shows cam2, so only one camera renders
	/// at a time.
	/// </summary>
	public IEnumerator camerachange()
	{
		yield return new WaitForSeconds(2.5f);
		this.gameObject.SetActive(false);
		cam2.SetActive(true);

	}

    // Update is called once per frame
    void Update()
    {
        
    }
}
