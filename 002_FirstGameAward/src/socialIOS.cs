/*
 * Declares an empty Unity component class that adds no fields or behavior to MonoBehaviour.
 */
using UnityEngine;

[System.Serializable]
public class socialIOS : MonoBehaviour {
}
