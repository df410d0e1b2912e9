// Stand-in for the UI tween asset, not its code: no animation here; the UI part it moves is shown
// when opened and hidden when closed.
using UnityEngine;

public class EasyTween : MonoBehaviour
{
	public GameObject part;

	/// <summary>Flips the part between open and closed.</summary>
	public void OpenCloseObjectAnimation()
	{
		part.SetActive(!part.activeSelf);
	}
}
