/*
 * When a collider enters this trigger, fills scoreBoard's static fields with its name and the race
 * time and raises writeResults; for the Player-tagged one it also sets the hero's name, time, a
 * millisecond score and setFinishTime.
 */
using UnityEngine;

public class finishLine : MonoBehaviour {

	void Start () {
	}

	void Update () {
	}

	//an animal crosses the finish line
	void OnTriggerEnter(Collider col) {
		if (col.transform.tag == "Player") {
			scoreBoard.nameA = PlayerPrefs.GetString("heroName");
			scoreBoard.hero = true;
			scoreBoard.finishTimeHero = RaceLogic.gameTime.ToString("F2");
			// A gameTime of 12.5 gives a score of 12500.
			scoreBoard.heroScore = (int)(RaceLogic.gameTime * 1000);
			//multiplayerManager sends it to the foe
			scoreBoard.finishTimeMarked = RaceLogic.multiplayerIsOn;
			RaceLogic.setFinishTime = true;
		} else {
			scoreBoard.nameA = col.gameObject.name;
		}
		scoreBoard.currentType = col.gameObject.name;
		scoreBoard.finishTime = RaceLogic.gameTime.ToString("F2");
		scoreBoard.writeResults = true;
	}
}
