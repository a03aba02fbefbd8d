/*
 * Raises the shared scoreBoard.playAgain flag when nextRace is called.
 */
using UnityEngine;

public class buttonContinue : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

	public void nextRace()
	{
		scoreBoard.playAgain = true;
		print ("pointerUP");
	}
}
