using UnityEngine;
using UnityEngine.UI;

public class WinnerScore : MonoBehaviour {
	Text txt;
	// Use this for initialization
	void Start () {
		txt = gameObject.GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () {

	    if (scoreBoard.winnerScore) {
			if(PlayerPrefs.GetInt("FreeAdDayActive") != 1)
			{
				adsInit.showInter = true;
			}
			scoreBoard.winnerScore = false;
			txt.text = scoreBoard.finishTimeHero;
			
		}
		
	}
}
