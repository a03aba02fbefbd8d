/*
 * Writes earnedCoins into its GUIText whenever showEarned is raised, then lowers the flag so each
 * raise writes the text once.
 */
using UnityEngine;

public class coinsEarned : MonoBehaviour {
	[System.NonSerialized]
	public static int earnedCoins;
	[System.NonSerialized]
	public static bool showEarned;

	void Start () {
	}

	void Update () {
		if (showEarned) {
			showEarned = false;
			GetComponent<GUIText>().text = earnedCoins.ToString();
		}
	}
}
