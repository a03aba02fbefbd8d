/*
 * Restores the unpressed textures of the four in-game buttons that GUIButton swaps to pressed
 * images, on the first Update after the static buttonRelease flag is raised.
 */
using UnityEngine;

[System.Serializable]
public class GUIControl : MonoBehaviour {
	public static bool buttonRelease;
	public GameObject buttonPlay;
	public GameObject buttonStop;
	public GameObject buttonFF;
	public GameObject buttonVoice;
	
	
	
	public void  Start (){
		
	}
	
	public void  Update () {
		
		if (buttonRelease){
			
			buttonPlay.GetComponent<GUITexture>().texture = Resources.Load("Textures/buttonPlay") as Texture;
			buttonStop.GetComponent<GUITexture>().texture = Resources.Load("Textures/buttonStop") as Texture;
			buttonFF.GetComponent<GUITexture>().texture = Resources.Load("Textures/buttonFF") as Texture;
			buttonVoice.GetComponent<GUITexture>().texture = Resources.Load("Textures/buttonVoice") as Texture;
			
			// Cleared so the textures reload once per release, not every frame.
			buttonRelease = false;
		}
		
		
	}
	
}
