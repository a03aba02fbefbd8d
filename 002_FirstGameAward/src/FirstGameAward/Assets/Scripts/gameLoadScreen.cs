/*
 * Resets several PlayerPrefs flags to 0 and saves them, then loads the AnimalRaceLoading scene
 * after five seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameLoadScreen : MonoBehaviour {


	public void  Start (){

		// The coroutine stops at its first wait, so the prefs below are saved before the scene
		// change.
		StartCoroutine(GetStart());		

		
		PlayerPrefs.SetInt("checkedForRace",0);

		PlayerPrefs.SetInt("HoldState",0);
		PlayerPrefs.SetInt("Rematch",0);
		PlayerPrefs.SetInt("Resuming",0);
		PlayerPrefs.SetInt("firstLoad",0);
		PlayerPrefs.Save();
		print ("Starting");
	}
	
	
	
	
	
	public void  Update () {
		
	}

	public IEnumerator GetStart()
	{
		yield return new WaitForSeconds (5);
		Application.LoadLevel("AnimalRaceLoading");
	}
	


	
}
