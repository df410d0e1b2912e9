/*
 * Moves the object through a loop of waypoints, each frame facing the current one and stepping
 * forward at Speed units per second; within 0.5 units it moves on to the next.
 */
using UnityEngine;

public class guidance : MonoBehaviour
{
    public GameObject[] Waypoints;

    public int currentWaypoint;
    public bool isRoam;
    public float Speed;
	public string runanim;

	public   bool isrun=true;

    // Start is called before the first frame update
    void Start()
    {
        isRoam = true;

    }

    // Update is called once per frame
    void Update()
    {
		if (isrun)
		{
			if (isRoam)
			{
				transform.LookAt(Waypoints[currentWaypoint].transform.position);

				if (Vector3.Distance(transform.position, Waypoints[currentWaypoint].transform.position) < .5f)
				{
					currentWaypoint++;
					// With three waypoints, index 2 becomes 3 and then wraps back to 0.
					if (currentWaypoint == Waypoints.Length)
					{
						currentWaypoint = 0;
					}
				}

				transform.Translate(0, 0, Speed * Time.deltaTime);
			}
		}else if (isRoam)
		{
			GetComponent<Animator>().Play(runanim);
			transform.LookAt(Waypoints[currentWaypoint].transform.position);

			if (Vector3.Distance(transform.position, Waypoints[currentWaypoint].transform.position) < .5f)
			{
				currentWaypoint++;
				// Clearing isRoam means that in this mode the object halts after reaching one
				// waypoint.
				isRoam = false;
				if (currentWaypoint == Waypoints.Length)
				{
					currentWaypoint = 0;
				}
			}

			transform.Translate(0, 0, Speed * Time.deltaTime);
		}
	}
}
