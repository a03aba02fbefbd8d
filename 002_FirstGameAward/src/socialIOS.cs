using UnityEngine;

[System.Serializable]
public class socialIOS : MonoBehaviour {
	public virtual  void Main() {
	}
}
