using UnityEngine;
using UnityEngine.UI;


public class dailyBonus : MonoBehaviour {
    
    public static int dailyB;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	dailyB = unlockLogic.animalPrice[unlockLogic.champVal] / 2;
		gameObject.GetComponent<Text>().text = dailyB.ToString();
	}

}
