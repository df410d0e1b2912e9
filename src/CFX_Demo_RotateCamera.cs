/*
 * Orbits the object around rotationCenter's up axis at speed degrees per second, flipping
 * direction every 0.4 seconds while the shared static rotating flag is true.
 */
using UnityEngine;
using System.Collections;

public class CFX_Demo_RotateCamera : MonoBehaviour
{
    public float speed = 0f;
    public static bool rotating = true;
    public Transform rotationCenter;

    void Awake()
    {
        StartCoroutine("Inverse");
    }
    IEnumerator Inverse()
    {
        yield return new WaitForSeconds(0.4f);
        speed = speed * -1;
        // Restarting itself makes the direction flip repeat for as long as the object lives.
        StartCoroutine("Inverse");
    }
    void Update()
    {
        if (rotating)
        {
            transform.RotateAround(rotationCenter.position, rotationCenter.up, speed * Time.deltaTime);
        }
    }
}
