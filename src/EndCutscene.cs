/*
 * Ends a cutscene on a timer. Start hides the closeAtStart objects and starts a coroutine that,
 * after time seconds, activates active_at_end, deactivates disable_at_end and sets the global time
 * scale. Clicked skips the wait: it stops that coroutine and applies the same end state at once.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class EndCutscene : MonoBehaviour {

    public GameObject[] closeAtStart;

    public GameObject[] active_at_end;
    public GameObject[] disable_at_end;
    public float time;
    public float timeScale;

    Coroutine cutsceneRoutine;

    // Use this for initialization
    void Start ()
    {
        foreach (var item in closeAtStart)
        {
            item.SetActive(false);
        }
        cutsceneRoutine = StartCoroutine(EndCutsceneCoroutine());
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    IEnumerator EndCutsceneCoroutine()
    {
        yield return new WaitForSeconds(time);
        foreach (var item in active_at_end)
        {
            item.SetActive(true);
        }
        foreach (var item in disable_at_end)
        {
            item.SetActive(false);
        }
        // Time.timeScale is global, so this value affects every scaled timer and animation in the
        // scene, not only this object.
        Time.timeScale = timeScale;
    }
    public void Clicked()
    {
        Debug.Log("agaya");
        if (cutsceneRoutine != null)
        {
            StopCoroutine(cutsceneRoutine);
        }
        foreach (var item in active_at_end)
        {
            item.SetActive(true);
        }
        foreach (var item in disable_at_end)
        {
            item.SetActive(false);
        }
        Time.timeScale = timeScale;
        Debug.Log("kaddu");
    }
}
