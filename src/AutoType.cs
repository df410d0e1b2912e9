/*
 * Reveals story in the attached Text one character every 0.05 seconds; Start empties the text, and
 * GameManager launches PlayText by name.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class AutoType : MonoBehaviour {

	// Use this for initialization
	public Text txt;
	public string story;
	void Start () {
		txt = GetComponent <Text>();
		txt.text = string.Empty;
	}
	 IEnumerator PlayText () {
		foreach (char letter in story)
		       {
			txt.text += letter;


			yield return new WaitForSeconds(0.05f);
		}
	}
	
}
