using UnityEngine;

public class animalSpeed : MonoBehaviour {
	[System.NonSerialized]
	public static int heroSpeed;
	[System.NonSerialized]
	public static bool upgrade;

	void Start () {
		HeroSpeed();
	}

	void Update () {
		if (upgrade) {
			upgrade = false;
			HeroSpeed();
		}
	}

	//the champion's average speed plus the upgrades bought on it
	void HeroSpeed () {
		heroSpeed = PlayerPrefs.GetInt("avgSpeed" + unlockLogic.champVal) + unlockLogic.heroUnlocked[unlockLogic.champVal] - 1;
	}
}
