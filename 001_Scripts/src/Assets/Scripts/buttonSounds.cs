/*
 * Plays the shift clip once for each CameraEvents.shiftSound request and consumes the flag.
 */
using UnityEngine;

public class buttonSounds : MonoBehaviour {

public AudioClip shiftSound;
AudioSource audio;
bool shiftedSound;

	void Start () {
	audio = GetComponent<AudioSource> ();
	audio.clip = shiftSound;
	}
	
	void Update () {
		if (CameraEvents.shiftSound && !shiftedSound) {
			CameraEvents.shiftSound = false;
			audio.Play();
			shiftedSound = true;
		}
		// shiftedSound blocks a replay until the clip ends or either pause flag is set.
		if(!audio.isPlaying){ shiftedSound = false;}
		
		if(CameraEvents.pauseJeep || JeepEvents.pauseJeep){shiftedSound = false;}
		
	}
}
