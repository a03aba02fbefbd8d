using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ads : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(showInter());
	}
	
	// Update is called once per frame
	void Update () {

	}

	IEnumerator showInter()
	{
		yield return new WaitForSeconds(3);
	}
}
