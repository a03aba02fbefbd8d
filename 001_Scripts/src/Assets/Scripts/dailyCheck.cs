/*
 * Clears the dailyBonus and fbBonus preferences when the stored date differs from today. It then
 * shows the daily items only while dailyBonus is 0. Other code hides them through the static
 * disableBonus flag, which Update consumes.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class dailyCheck : MonoBehaviour {
	public GameObject dailyItems;
	public static bool disableBonus;
	/// <summary>
	/// Today's date as a yyyyMMdd integer, so any change of day gives a different value.
	/// </summary>
	int date = int.Parse(DateTime.Now.ToString("yyyyMMdd"));

	// Use this for initialization
	void Start () {
	Debug.Log (date);
	Debug.Log (PlayerPrefs.GetInt ("date"));
	if (PlayerPrefs.GetInt ("date") != date) {
	PlayerPrefs.SetInt ("dailyBonus", 0);
	PlayerPrefs.SetInt ("fbBonus", 0);
		PlayerPrefs.SetInt ("date",date);
		Debug.Log("date updated");
			PlayerPrefs.Save();
	}
	
	if (PlayerPrefs.GetInt ("dailyBonus") == 0) {
			dailyItems.SetActive(true);

		} else {
			dailyItems.SetActive(false);
		}
	}
	


	// Update is called once per frame
	void Update () {

	if (disableBonus) {
			disableBonus = false;
			dailyItems.SetActive (false);
		}
	}
}
