/*
 * Start loads the static coin count from PlayerPrefs; each frame saves any change to it, shows it,
 * and plays the sound once per playUnlockCoins request.
 */
using UnityEngine;

public class coins : MonoBehaviour {
	[System.NonSerialized]
	public static int amount;
	[System.NonSerialized]
	public static bool playUnlockCoins;

	void Start () {
		amount = PlayerPrefs.GetInt("Coins");
	}

	void Update () {
		if (amount != PlayerPrefs.GetInt("Coins")) {
			PlayerPrefs.SetInt("Coins", amount);
			PlayerPrefs.Save();
		}
		GetComponent<GUIText>().text = amount.ToString();

		if (playUnlockCoins) {
			playUnlockCoins = false;
			GetComponent<AudioSource>().Play();
		}
	}
}
