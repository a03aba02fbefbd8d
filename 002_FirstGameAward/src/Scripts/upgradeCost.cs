using UnityEngine;

[System.Serializable]
public class upgradeCost : MonoBehaviour {
	[System.NonSerialized]
	public static int am;
	public virtual void Start () {	
	}
	public virtual void Update () {
		am = (int)(unlockLogic.animalPrice[unlockLogic.champVal] / 10 * Mathf.Pow(2, unlockLogic.heroUnlocked[unlockLogic.champVal]));
		GetComponent<GUIText>().text = am.ToString();
	}
	public virtual void Main () {
	}
}
