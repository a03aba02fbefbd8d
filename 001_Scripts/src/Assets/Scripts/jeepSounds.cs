/*
 * Plays the start clip once for each CameraEvents.jeepStartSound request.
 */
using UnityEngine;

public class jeepSounds : MonoBehaviour {

	
	public AudioClip jeepStartSound;
	bool jeepStarted;
	AudioSource audio;
	
	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource> ();
	
		audio.clip = jeepStartSound;
	}
	
	// Update is called once per frame
	void Update () {

		if (CameraEvents.jeepStartSound && !jeepStarted) {
			jeepStarted = true;
			Debug.Log("play start sound");
			CameraEvents.jeepStartSound = false;
			audio.Play();
		}
	
		// Either pause flag stops the clip, and clearing jeepStarted lets the next start request
		// play again.
		if(CameraEvents.pauseJeep || JeepEvents.pauseJeep){
						jeepStarted = false;
						audio.Stop();
				}
	}
}
