using UnityEngine;

public class drawgizmos : MonoBehaviour {

	public Transform target;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDrawGizmos(){
		Gizmos.color = Color.yellow;
		Gizmos.DrawSphere (transform.position, 0.5f);
		// Editor-only drawing. The target must be assigned or the line call fails.
		Gizmos.DrawLine (transform.position, target.transform.position);
	}
}
