using UnityEngine;

public class coins : MonoBehaviour {
	[System.NonSerialized]
	public static int af;
	[System.NonSerialized]
	public static bool playUnlockCoins;

	void Start () {
		af = PlayerPrefs.GetInt("Coins");
	}

	void Update () {
		if (af != PlayerPrefs.GetInt("Coins")) {
			PlayerPrefs.SetInt("Coins", af);
			PlayerPrefs.Save();
		}
		GetComponent<GUIText>().text = af.ToString();

		if (playUnlockCoins) {
			playUnlockCoins = false;
			GetComponent<AudioSource>().Play();
		}
	}
}
