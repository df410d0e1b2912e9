using UnityEngine;

public class zindex : MonoBehaviour
{
	public float speed;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
		// Rotates speed degrees per frame about Y, so the spin rate depends on frame rate.
		transform.Rotate(0, 1 * speed, 0);

	}
}
