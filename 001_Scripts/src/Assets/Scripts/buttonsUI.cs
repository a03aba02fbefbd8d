/*
 * Handles main-menu buttons for the selected champion: solo or multiplayer start, achievements,
 * the ladder, and stepping to the next or previous champion. Stepping saves the champ preference
 * and raises static flags on locker and GUIButton. Refusals show through messageGUI for 1.5
 * seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class buttonsUI : MonoBehaviour {

	public GameObject messageGUI;
	public GameObject buttonMulti;
    
    // Use this for initialization
    void Start() {
    }

    public void buttonShare(){
	}

public void buttonStart(){
		// A nonzero HoldState refuses a solo start. Otherwise champions above index 2 load scene 2
		// and the rest load scene 3.
		if (PlayerPrefs.GetInt ("HoldState") == 0) {

			if (unlockLogic.heroUnlocked [unlockLogic.champVal] >= 1) {
				if (unlockLogic.champVal > 2) {
					Application.LoadLevel (2);
				} else {
					Application.LoadLevel (3);
				}
			} else {
				ShowMessage ("Need To Unlock First!");
			}
				
		} else {
			

			ShowMessage("You can't solo while multiplayer!");
			buttonMulti.GetComponent<Animation>().Play();
		}

}

public void buttonMultiplayer(){
		if (unlockLogic.heroUnlocked [unlockLogic.champVal] >= 1) {
						// Stops the screen from sleeping before the multiplayer scene loads.
						Screen.sleepTimeout = SleepTimeout.NeverSleep;
			Application.LoadLevel (5);
				} else {
						ShowMessage ("Need To Unlock First!");
				}

}


public void buttonAchieve(){
	GUIButton.showAchieve = true;
}
public void buttonShowLadder(){
	GUIButton.showLadder = true;
}

public  void buttonNextChamp(){
		// The GUIButton.nextChamp flag blocks another step while it is set. The cap of 18 checks
		// the stored champ rather than champVal, so the two must stay equal.
		if(!GUIButton.nextChamp && PlayerPrefs.GetInt("champ") < 18) 
		{
		unlockLogic.champVal ++;
		PlayerPrefs.SetInt("champ", unlockLogic.champVal);
		PlayerPrefs.Save ();
		print (PlayerPrefs.GetInt ("champ"));
		locker.lockCheck = true;
		GUIButton.nextChamp = true;
		}

}

public  void buttonPrevChamp(){
	  // Stepping back stops at stored champ 1, under the same guard on GUIButton.prevChamp.
	  if(!GUIButton.prevChamp && PlayerPrefs.GetInt("champ") > 1)
		{
			unlockLogic.champVal--;
		
			print("BW");
			PlayerPrefs.SetInt("champ", unlockLogic.champVal);
		PlayerPrefs.Save ();
		print (PlayerPrefs.GetInt ("champ"));
		locker.lockCheck = true;
		GUIButton.prevChamp = true;		
	  }
	}

public void ShowMessage(string message)
	{
		Debug.Log ("show message: "+message);
		messageGUI.SetActive (true);
		messageGUI.GetComponent<GUIText>().text = message;
		StartCoroutine(waitForSec(1.5f));

	}

IEnumerator waitForSec(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		messageGUI.SetActive(false);
		print("WaitAndPrint "+Time.time);

	}
}
