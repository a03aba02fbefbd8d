/*
 * Starts the drive clip when CameraEvents.jeepIsDriving turns on. It fades the clip out when
 * either pause flag is set, and each frame it sets the pitch to CameraEvents.pitchDrive.
 */
using UnityEngine;

public class driveSounds : MonoBehaviour {

		
		public AudioClip jeepDriveSound;
		bool jeepIsDriving;
		AudioSource audio;

		// Use this for initialization
		void Start () {
				audio = GetComponent<AudioSource> ();
				audio.clip = jeepDriveSound;
		}
		
		// Update is called once per frame
		void Update () {

		if (CameraEvents.jeepIsDriving && !jeepIsDriving) {
			audio.clip = jeepDriveSound;
			audio.volume = 1;
				audio.Play();
			jeepIsDriving = true;
			Debug.Log("play drive");
			}

		// Volume drops by deltaTime each frame, so from 1 it reaches 0 after about one second.
		// Only then are the sound stopped and JeepEvents.pauseJeep cleared.
		if (JeepEvents.pauseJeep) {
			CameraEvents.jeepIsDriving = false;
			audio.volume -= Time.deltaTime;
			Debug.Log("stop drive sound");
			if(audio.volume <= 0){
				audio.Stop();
				jeepIsDriving = false;			
				JeepEvents.pauseJeep = false;			
			}
		}
		// This flag is left set here, so the fade check runs every frame for as long as it stays
		// set.
		if (CameraEvents.pauseJeep) {
			audio.volume -= Time.deltaTime;
			Debug.Log("stop drive sound");
			if(audio.volume <= 0){
				audio.Stop();
				jeepIsDriving = false;			
				CameraEvents.jeepIsDriving = false;			
			}
		}
		if (audio.pitch != CameraEvents.pitchDrive){
			audio.pitch = CameraEvents.pitchDrive;
		}
		}
}
