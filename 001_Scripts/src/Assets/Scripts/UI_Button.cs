/*
 * Loads build scene 1 when StartGame is called.
 */
using UnityEngine;

public class UI_Button : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

	public void StartGame()
	{
        Debug.Log("starting game");
		Application.LoadLevel(1);
	}
}
