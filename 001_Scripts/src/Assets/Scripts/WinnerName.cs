/*
 * Copies the saved heroName preference into this object's Text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinnerName : MonoBehaviour {
	Text txt;
	void Start () {
	txt = gameObject.GetComponent<Text> ();
	txt.text = "hero name";
	}
	
	void Update () {
		txt.text = PlayerPrefs.GetString ("heroName");
	}
}
