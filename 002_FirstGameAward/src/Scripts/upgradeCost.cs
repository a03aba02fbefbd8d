/*
 * Each frame, computes a cost into the shared static amount and shows it on this object's GUIText.
 */
using UnityEngine;

[System.Serializable]
public class upgradeCost : MonoBehaviour {
	[System.NonSerialized]
	public static int amount;
	public virtual void Start () {	
	}
	public virtual void Update () {
		// A tenth of the price, doubled per heroUnlocked level: price 250 at level 3 gives 25 × 8
		// = 200.
		amount = (int)(unlockLogic.animalPrice[unlockLogic.champVal] / 10 * Mathf.Pow(2, unlockLogic.heroUnlocked[unlockLogic.champVal]));
		GetComponent<GUIText>().text = amount.ToString();
	}
}
