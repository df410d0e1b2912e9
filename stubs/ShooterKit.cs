// Stand-in for the shooter kit's scripts, not the kit's code: only the members that src/ calls.
// There are no ballistics here: a shot spends a round and nothing is hit.
using UnityEngine;

public class FPSInputController : MonoBehaviour
{
	public GunHanddle gunHanddle;
}

public class GunHanddle : MonoBehaviour
{
	public Gun gun;
	public bool zoomed;
	public int zoomStep;

	public void Zoom()
	{
		zoomed = !zoomed;
	}

	public void ZoomAdjust(int step)
	{
		if (zoomed) zoomStep = step;
	}

	/// <summary>Takes a round from AmmoIn; with AmmoIn empty it reloads from Clip instead.</summary>
	public void Shoot()
	{
		if (gun.AmmoIn > 0)
		{
			gun.AmmoIn--;
			Debug.Log("Shot fired");
		}
		else if (gun.Clip > 0)
		{
			int rounds = Mathf.Min(gun.MagazineSize, gun.Clip);
			gun.AmmoIn = rounds;
			gun.Clip -= rounds;
			Debug.Log("Reloaded");
		}
	}
}

public class Gun : MonoBehaviour
{
	public int AmmoIn;
	public int Clip;
	public int MagazineSize = 5;
}

/// <summary>While enabled and roaming, walks forward at Speed.</summary>
public class Enemy : MonoBehaviour
{
	public bool isRoam;
	public float Speed;

	void Update()
	{
		if (isRoam) transform.Translate(0, 0, Speed * Time.deltaTime);
	}
}

public class RagdollHelper : MonoBehaviour
{
	public bool ragdolled;
}

public class Hit_Body : MonoBehaviour
{
	public GameObject RootObject;
}

public class DamageManager : MonoBehaviour
{
	/// <summary>Removes the dead enemy's object.</summary>
	public void AfterDeath()
	{
		Destroy(gameObject);
	}
}

public class PainFade : MonoBehaviour
{
	public Color color;
	public Texture2D texture;

	/// <summary>Shows the overlay, and removes its object when the time is up.</summary>
	public void FadeIn(Color color, Texture2D texture, float seconds)
	{
		this.color = color;
		this.texture = texture;
		gameObject.SetActive(true);
		Destroy(gameObject, seconds);
	}
}

public class AS_ActionCamera : MonoBehaviour
{
	public bool cameraTemp;

	/// <summary>Ends the temporary view.</summary>
	public void CameraRestore()
	{
		cameraTemp = false;
	}
}
