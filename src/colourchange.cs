using UnityEngine;
using UnityEngine.UI;

public class colourchange : MonoBehaviour
{
	public Renderer rend;               //Allows us to use objects with Renderers
	public Color colorStart = Color.red;  //Color we start with, default Red
	public Color colorEnd = Color.green;  //Color we end with, defult Green
	public float duration = 1.0F; //How long it takes to go from Start -> End -> Start

	void Start()
	{
		rend = GetComponent<Renderer>();
	}

	void Update()
	{
		// PingPong climbs from 0 to duration and back, so dividing gives 0..1; with duration 1 a
		// full red-green-red cycle takes 2 seconds.
		float lerp = Mathf.PingPong(Time.time, duration) / duration;
		// Setting material.color gives this renderer its own material instance.
		rend.material.color = Color.Lerp(colorStart, colorEnd, lerp);

	}
}
