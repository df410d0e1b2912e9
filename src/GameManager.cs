/*
 * Sets up each mission part of the current scene and drives the shared win, fail and enemy-fire
 * sequences. Start reads the saved part numbers for both maps, and for scene index 1 or 2 applies
 * that part's enemy count, fail rule, player spawn and facing, ammo, enemy animations and typed
 * objective. StartAttack then loops every four seconds, playing gunfire and draining the UI health
 * bar until it empties and Die runs, which leads to LevelFailed. LevelComplete, LevelFailed and
 * StartAttack are started and stopped by string name, so those names must stay as they are.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GameManager : MonoBehaviour
{
    

    /// <summary>
    /// Target enemy count for the part, set per part in Start; a part that matches no branch keeps
    /// the Inspector value.
    /// </summary>
    public int EnemiesLeft;
    public int EnemiesKilled;

    public GameObject UIController;

    public Color painFadeColor;
    public GameObject painFadeObj;
    public Texture2D painTexture;

    public AudioSource gunShots;
    public AudioSource playerDie;
    public AudioSource scopeZoom;

    

    Color PainColor = new Color(0.221f, 0f, 0f, 0.44f);

    public bool isEnemyAttacking;
    /// <summary>
    /// Set false for Baghdad part 1 and Syria parts 1 and 4, and true for every other configured
    /// part.
    /// </summary>
    public bool alertLevelFailed;

    [Header("Teleport")]
    public GameObject player;
    /// <summary>
    /// Assigned per part just before it is copied to the player's position; Syria part 4 also turns
    /// its enemies to face it.
    /// </summary>
    public Vector3 spawnPos;
    public Quaternion spawnAngle;
    public GameObject secondBase;

    public GameObject objectiveText;

    /// <summary>
    /// Mission part numbers for scene index 1 and scene index 2, loaded from PlayerPrefs in Start.
    /// </summary>
    public int map1Part;
    public int map2Part;

    public GameObject endingshaska;
    public GameObject prison;

    public GameObject gateanimator;

    // Use this for initialization
    void Start()
    {
        // A missing key yields 1, so a fresh save starts both maps at part one.
        map1Part = PlayerPrefs.GetInt("CurrentSceneOne",1);
        map2Part = PlayerPrefs.GetInt("CurrentSceneTwo",1);

        // Build index 1 holds the map1Part missions. Each part is a separate if rather than an
        // else-if, but the values differ, so at most one block runs. A part outside 1 to 15
        // configures nothing.
        if (Application.loadedLevel == 1)
        {
            // Part 1 leaves the player at its placed position and only turns it to yaw 12.
            if (map1Part == 1)
	    {
		alertLevelFailed = false;
		EnemiesLeft = 1;
		player.transform.eulerAngles = new Vector3(0f,12f,0f);
		objectiveText.GetComponent<AutoType>().story = "Prison has just attack a officer. Shoot him!";
		// PlayText is launched by name on the AutoType component after story is set, so it types
		// the new text.
		objectiveText.GetComponent<AutoType>().StartCoroutine("PlayText");
		Debug.Log("Baghdad Part 1 ");
	    }

            // Parts 2 and 3 share this spawn point and facing; part 3 also puts both named
            // prisoners into the boxing animation.
            if (map1Part == 2)
	    {
		alertLevelFailed = true;
		EnemiesLeft = 2;

		spawnPos = new Vector3(-72.4f, -13.74f, -93.34f);
		player.transform.position = spawnPos;
		player.transform.eulerAngles = new Vector3(0f, 50.586f, 0f);
		objectiveText.GetComponent<AutoType>().story = "Two Prisoners are attacking a officer. Kill Them!";
		objectiveText.GetComponent<AutoType>().StartCoroutine("PlayText");
		Debug.Log("Baghdad Part 2 ");
	    }
	    
            if (map1Part == 3)
	    {
		alertLevelFailed = true;
		EnemiesLeft = 2;
		spawnPos = new Vector3(-72.4f, -13.74f, -93.34f);
		player.transform.position = spawnPos;
		player.transform.eulerAngles = new Vector3(0f, 50.586f, 0f);
		objectiveText.GetComponent<AutoType>().story = "Two Prisoners are boxing in Fottball Field. Dont Kill Them Shoot in the hand or leg!";
		objectiveText.GetComponent<AutoType>().StartCoroutine("PlayText");
		Debug.Log("Baghdad Part 3 ");
		// GameObject.Find returns only an active object with this exact name; if none exists, the
		// GetComponent call throws.
		GameObject.Find("Prison01").GetComponent<Animator>().Play("boxing");
		GameObject.Find("Prison02").GetComponent<Animator>().Play("boxing");
	    }

            if (map1Part == 4)
                {

		    alertLevelFailed = true;
			EnemiesLeft = 1;
			// From part 4 on, every Baghdad part resets the M24_Gun clip to 10.
			GameObject.Find("M24_Gun").GetComponent<Gun>().Clip = 10;
			player.transform.eulerAngles = new Vector3(0f,12f,0f);
		objectiveText.GetComponent<AutoType>().story = "Find The Prisoner holding a Knife. Shoot Him Before He Attack The Officer!";
		objectiveText.GetComponent<AutoType>().StartCoroutine("PlayText");
	        Debug.Log("Baghdad Part 4 ");
	    }

            if (map1Part == 5)
	    {
		alertLevelFailed = true;
		EnemiesLeft = 2;
		GameObject.Find("M24_Gun").GetComponent<Gun>().Clip = 10;
		player.transform.eulerAngles = new Vector3(0f, 12f, 0f);
		objectiveText.GetComponent<AutoType>().story = "One of The Prisoners near the basketball field has taken a hostage offcier. Shoot Him in the hands. Dont Kill!";
		objectiveText.GetComponent<AutoType>().StartCoroutine("PlayText");
		Debug.Log("Baghdad Part 5 ");
		GameObject.Find("Prison04").GetComponent<Animator>().Play("pistolidle");
	    }


            if (map1Part == 6)
                {

		    alertLevelFailed = true;
			EnemiesLeft = 2;
			GameObject.Find("M24_Gun").GetComponent<Gun>().Clip = 10;
			spawnPos = new Vector3(50f, -14f, -91f);
			player.transform.position = spawnPos;
			player.transform.eulerAngles = new Vector3(0f,156.4991f,0f);
			objectiveText.GetComponent<AutoType>().story = "Two prisoner are attacking a fellow inmate. Kill Them!";
			objectiveText.GetComponent<AutoType>().StartCoroutine("PlayText");
	        Debug.Log("Baghdad Part 5 ");
	    }

            // Parts 7, 8, 9 and 10 share this spawn point; part 7 also sets three named prisoners
            // to the Fire animation.
            if (map1Part == 7)
                {

		    alertLevelFailed = true;
		    EnemiesLeft = 3;
		    GameObject.Find("M24_Gun").GetComponent<Gun>().Clip = 10;
		    spawnPos = new Vector3(165f, -15f, -89f);
		    player.transform.position = spawnPos;
		    player.transform.eulerAngles = new Vector3(0f, 157f, 0f);
		objectiveText.GetComponent<AutoType>().story = "Three Prisoners in the Parking field are attacking a officer. Dont Kill Them shoot them in the leg or hands";
		objectiveText.GetComponent<AutoType>().StartCoroutine("PlayText");
		GameObject.Find("Prison04").GetComponent<Animator>().Play("Fire");
		GameObject.Find("Prison03").GetComponent<Animator>().Play("Fire");
		GameObject.Find("Prison02").GetComponent<Animator>().Play("Fire");
	        Debug.Log("Baghdad Part 5 ");
	    }

            if (map1Part == 8)
                {

		    alertLevelFailed = true;
		    EnemiesLeft = 4;
		    GameObject.Find("M24_Gun").GetComponent<Gun>().Clip = 10;
		    spawnPos = new Vector3(165f, -15f, -89f);
		    player.transform.position = spawnPos;
		    player.transform.eulerAngles = new Vector3(0f, 157f, 0f);
		objectiveText.GetComponent<AutoType>().story = "Prisoners has call for a strike dont kill them shoot them in leg or hands";
		objectiveText.GetComponent<AutoType>().StartCoroutine("PlayText");
	        Debug.Log("Baghdad Part 5 ");
	    }

            // Part 9 disables the Enemy script on each EnemyParent-tagged object that has one and
            // plays Fire, so their Enemy logic stops running while they stand firing.
            if (map1Part == 9)
                {

		    alertLevelFailed = true;
		    EnemiesLeft = 5;
		    spawnPos = new Vector3(165f, -15f, -89f);
		    GameObject.Find("M24_Gun").GetComponent<Gun>().Clip = 10;
		    player.transform.position = spawnPos;
		    player.transform.eulerAngles = new Vector3(0f, 157f, 0f);
		    // This assignment replaces the yaw 157 set just above, so the player ends facing yaw
		    // 175.5326.
		    player.transform.eulerAngles = new Vector3(0f, 175.5326f, 0f);
		objectiveText.GetComponent<AutoType>().story = "Fight with your Police officers. Defeat The Prisoners!";
		objectiveText.GetComponent<AutoType>().StartCoroutine("PlayText");
	        Debug.Log("Baghdad Part 5 ");
		    foreach (var item in GameObject.FindGameObjectsWithTag("EnemyParent"))
		    {
		        if (item.GetComponent<Enemy>() != null)
		        {
		            item.GetComponent<Enemy>().enabled = false;
		            item.GetComponent<Animator>().Play("Fire");
		        }
		    }
	    }

            if (map1Part == 10)
                {

		    alertLevelFailed = true;
			EnemiesLeft = 2;
			GameObject.Find("M24_Gun").GetComponent<Gun>().Clip = 10;
			spawnPos = new Vector3(165f, -15f, -89f);
			player.transform.position = spawnPos;
			player.transform.eulerAngles = new Vector3(0f,177.3151f,0f);
			objectiveText.GetComponent<AutoType>().story = "Two Prisoners are coming to attack the police officer. Find them and kill them!";
			objectiveText.GetComponent<AutoType>().StartCoroutine("PlayText");
	        Debug.Log("Baghdad Part 4 ");
	    }

            // Part 11 enables the gate's Animator and re-enables the Enemy script on every tagged
            // enemy; part 14 instead deactivates the whole gate object.
            if (map1Part == 11)
                {

		    alertLevelFailed = true;
			gateanimator.GetComponent<Animator>().enabled = true;
		    EnemiesLeft = 5;
			GameObject.Find("M24_Gun").GetComponent<Gun>().Clip = 10;
			spawnPos = new Vector3(166.19f, -22.63f, -222.73f);
			player.transform.position = spawnPos;
			player.transform.eulerAngles = new Vector3(0f,178.526f,0f);
			objectiveText.GetComponent<AutoType>().story = "Prisoners are Escaping through main gate. Stop Them!";
			objectiveText.GetComponent<AutoType>().StartCoroutine("PlayText");
	        Debug.Log("Baghdad Part 4 ");

		    foreach (var item in GameObject.FindGameObjectsWithTag("EnemyParent"))
		    {
		        if (item.GetComponent<Enemy>() != null)
		        {
		            item.GetComponent<Enemy>().enabled = true;
		        }
		    }
	    }

            // Parts 12 and 15 play the snipping animation on tagged enemies, and they are also the
            // parts where StartAttack calls ApplyDammage.
            if (map1Part == 12)
                {

		    alertLevelFailed = true;
		    EnemiesLeft = 1;
		    GameObject.Find("M24_Gun").GetComponent<Gun>().Clip = 10;
		    spawnPos = new Vector3(-72.4f, -13.74f, -93.34f);
		    player.transform.position = spawnPos;
		    player.transform.eulerAngles = new Vector3(0f, 50.586f, 0f);
		    objectiveText.GetComponent<AutoType>().story = "Find The Sniper in the mountains. Kill him!";
		    objectiveText.GetComponent<AutoType>().StartCoroutine("PlayText");
		    Debug.Log("Baghdad Part 4 ");

		    foreach (var item in GameObject.FindGameObjectsWithTag("EnemyParent"))
		    {
		        if (item.GetComponent<Enemy>() != null)
		        {
		            item.GetComponent<Animator>().Play("snipping");
		        }
		    }
	    }

            // Part 13 uses the same spawn as parts 2, 3, 12 and 15 and sets the tagged enemies
            // cheering.
            if (map1Part == 13)
                {

		    alertLevelFailed = true;
			EnemiesLeft = 5;
			GameObject.Find("M24_Gun").GetComponent<Gun>().Clip = 10;
			spawnPos = new Vector3(-72.4f, -13.74f, -93.34f);
			player.transform.position = spawnPos;
			player.transform.eulerAngles = new Vector3(0f,50.586f,0f);
		objectiveText.GetComponent<AutoType>().story = "Kill The Prisoners. Stop The Strike!";
		objectiveText.GetComponent<AutoType>().StartCoroutine("PlayText");
		    foreach (var item in GameObject.FindGameObjectsWithTag("EnemyParent"))
		    {
		        if (item.GetComponent<Enemy>() != null)
		        {
		            item.GetComponent<Animator>().Play("cheering");
		        }
		    }
	    }

            if (map1Part == 14)
                {

		    alertLevelFailed = true;
			gateanimator.SetActive(false);
			EnemiesLeft = 1;
			GameObject.Find("M24_Gun").GetComponent<Gun>().Clip = 10;
			spawnPos = new Vector3(166.19f, -22.63f, -222.73f);
			player.transform.position = spawnPos;
			player.transform.eulerAngles = new Vector3(0f,178.526f,0f);
			objectiveText.GetComponent<AutoType>().story = "Jail Warden is coming to the Prison. Protect him!";
			objectiveText.GetComponent<AutoType>().StartCoroutine("PlayText");
	        Debug.Log("Baghdad Part 4 ");
	    }

            if (map1Part == 15)
                {

		    alertLevelFailed = true;
			EnemiesLeft = 2;
			GameObject.Find("M24_Gun").GetComponent<Gun>().Clip = 10;
			spawnPos = new Vector3(-72.4f, -13.74f, -93.34f);
			player.transform.position = spawnPos;
			player.transform.eulerAngles = new Vector3(0f,50.586f,0f);
		objectiveText.GetComponent<AutoType>().story = "Kill The two snipers attacking the prison!";
		objectiveText.GetComponent<AutoType>().StartCoroutine("PlayText");
	        Debug.Log("Baghdad Part 4 ");

		    foreach (var item in GameObject.FindGameObjectsWithTag("EnemyParent"))
		    {
		        if (item.GetComponent<Enemy>() != null)
		        {
		            item.GetComponent<Animator>().Play("snipping");
		        }
		    }
	    }

        }
        //Syria
        if (Application.loadedLevel == 2)
        {
            // Syria parts 1, 2 and 4 share this spawn and yaw 20; part 3 starts elsewhere, facing
            // yaw 0.
            if (map2Part == 1)
	    {
		alertLevelFailed = false;
		EnemiesLeft = 3;
		objectiveText.GetComponent<AutoType>().story = " Snipe the terrorists on balcony . Above two terrorists can see the down one patrolling";
		objectiveText.GetComponent<AutoType>().StartCoroutine("PlayText");
		spawnPos = new Vector3(66.9f, 15.8f, -27.84418f);
		player.transform.position = spawnPos;
		player.transform.eulerAngles = new Vector3(0f, 20f, 0f);
	        Debug.Log("Syria Part 1 ");
	    }

            if (map2Part == 2)
                {

		    alertLevelFailed = true;
		    EnemiesLeft = 3;
		    objectiveText.GetComponent<AutoType>().story = " Snipe the leader silently before he gets into the truck . Kill the others first otherwise mission will fail";
		    objectiveText.GetComponent<AutoType>().StartCoroutine("PlayText");
		    spawnPos = new Vector3(66.9f, 15.8f, -27.84418f);
		    player.transform.position = spawnPos;
		    player.transform.eulerAngles = new Vector3(0f, 20f, 0f);
	        Debug.Log("Syria Part 2 ");
	    }

            if (map2Part == 3)
                {

		    alertLevelFailed = true;
		    EnemiesLeft = 3;
		    objectiveText.GetComponent<AutoType>().story = " Snipe three terrorist without alerting anyone . Analyze their positions & movement first";
		    objectiveText.GetComponent<AutoType>().StartCoroutine("PlayText");
		    spawnPos = new Vector3(27.94f, 21.373f, 16.41f);
		    player.transform.position = spawnPos;
		    player.transform.eulerAngles = new Vector3(0f, 0f, 0f);
	        Debug.Log("Syria Part 3 ");
	    }

            if (map2Part == 4)
                {

		    alertLevelFailed = false;
		    EnemiesLeft = 5;
		    // Syria part 4 is the only Syria part that sets the clip, and it sets it to 6 rather
		    // than 10.
		    GameObject.Find("M24_Gun").GetComponent<Gun>().Clip = 6;
		    objectiveText.GetComponent<AutoType>().story = " Terrorists have been alerted . Snipe all of them at Minars quickly before they kill you .";
		    objectiveText.GetComponent<AutoType>().StartCoroutine("PlayText");
		    spawnPos = new Vector3(66.9f, 15.8f, -27.84418f);
		    player.transform.position = spawnPos;
		    player.transform.eulerAngles = new Vector3(0f, 20f, 0f);

		    // Each tagged enemy with an Enemy script has that script disabled, plays Fire and
		    // turns toward the spawnPos of the object found by the name GameManager.
		    foreach (var item in GameObject.FindGameObjectsWithTag("EnemyParent"))
		    {
		        if (item.GetComponent<Enemy>() != null)
		        {
		            item.GetComponent<Enemy>().enabled = false;
		            item.GetComponent<Animator>().Play("Fire");
		            item.transform.LookAt(GameObject.Find("GameManager").GetComponent<GameManager>().spawnPos);
		        }
		    }
	        Debug.Log("Syria Part 4 ");
	    }
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Stops the StartAttack loop, waits two seconds, then shows the level-complete UI;
    /// endingShaska starts it after its own three-second delay.
    /// </summary>
    public IEnumerator LevelComplete()
    {
        // StopCoroutine with a string stops only coroutines started by that name, which matches
        // how StartAttack restarts itself.
        StopCoroutine("StartAttack");
        yield return new WaitForSeconds(2);
        UIController.GetComponent<UIController>().ShowLevelComplete();
    }

    public IEnumerator LevelFailed()
    {
        
        StopCoroutine("StartAttack");
        // Raises the static failure flag on ObjectCollision before the two-second wait, so it is
        // set before the fail UI appears.
        ObjectCollision.failedtrue = true;


        Debug.Log("failed");
        yield return new WaitForSeconds(2);
        UIController.GetComponent<UIController>().ShowLevelFailed();
    }

    /// <summary>
    /// Each cycle plays gunfire, waits two seconds, removes a random 0.05 to 0.10 of the health
    /// bar, checks for death, waits two more seconds and starts itself again by name.
    /// </summary>
    public IEnumerator StartAttack()
    {
        gunShots.Play();
        yield return new WaitForSeconds(2);
        // Example: from a full bar of 1.0, a loss of 0.05 to 0.10 per four-second cycle empties it
        // in about 10 to 20 cycles, roughly 40 to 80 seconds.
        UIController.GetComponent<UIController>().HealthBar.GetComponent<Image>().fillAmount -= Random.Range(0.05f, 0.10f);

        // Only Baghdad parts 12 and 15 add the pain overlay and sound on each hit.
        if (Application.loadedLevel == 1 && (map1Part == 12 || map1Part == 15))
        {
            ApplyDammage();
        }

        // Image clamps fillAmount to the range 0 to 1, so an overdrawn bar reads exactly 0 and
        // this test catches it.
        if (UIController.GetComponent<UIController>().HealthBar.GetComponent<Image>().fillAmount == 0)
        {
            Die();
        }
        yield return new WaitForSeconds(2);
        // Restarting by string keeps each new instance stoppable with
        // StopCoroutine("StartAttack").
        StartCoroutine("StartAttack");
    }

    /// <summary>
    /// Spawns a new copy of painFadeObj, plays its AudioSource and calls FadeIn with painFadeColor,
    /// painTexture and 5f.
    /// </summary>
    public void ApplyDammage()
    {
        GameObject painInstance = Instantiate(painFadeObj);
        painInstance.GetComponent<AudioSource>().Play();
        painInstance.GetComponent<PainFade>().FadeIn(painFadeColor, painTexture, 5f);

    }

    /// <summary>
    /// After three seconds it reveals the ending object, starts LevelComplete, sets the prison
    /// walking with its Enemy script on, and deactivates the in-game UI and the player, both found
    /// by name.
    /// </summary>
    public IEnumerator endingShaska()
        {
        yield return new WaitForSeconds(3);
            endingshaska.SetActive(true);
            StartCoroutine(LevelComplete());
            endingshaska.SetActive(true);
            prison.GetComponent<Animator>().Play("Walk");
            prison.GetComponent<Enemy>().enabled = true;
            // Find sees only active objects, so these must still be active at this point; once
            // deactivated, they can't be found this way again.
            GameObject.Find("InGameUI").SetActive(false);
            GameObject.Find("Player").SetActive(false);

        }

        
    /// <summary>
    /// The death sound starts after one second and the fail UI after two seconds via LevelFailed;
    /// StartAttack is stopped here as well as inside LevelFailed.
    /// </summary>
    public void Die()
    {
        playerDie.PlayDelayed(1);
        StartCoroutine("LevelFailed");
        StopCoroutine("StartAttack");
    }

    public void ScopeZoomPlay()
    {
        scopeZoom.Play();
    }
}
