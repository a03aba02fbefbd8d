/*
 * Has only empty Start and Update hooks and adds no behaviour.
 */
using UnityEngine;

public class multyplayerMessages : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
