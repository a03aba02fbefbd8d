/*
 * Sets the attached GUITexture's pixel inset once at start, reading texSize and texPos as
 * fractions of screen width and height.
 */
using UnityEngine;

[System.Serializable]
public class GUISizer : MonoBehaviour {
		public Vector2 texPos = Vector2.zero;
		public Vector2 texSize = Vector2.zero;
		public bool fitScale;
		
		
		public void  Start (){
		
			// Sizer
		
			Rect inset = GetComponent<GUITexture>().pixelInset;
			inset.width = Screen.width * texSize.x;
			inset.height = Screen.height * texSize.y;

			inset.x = Screen.width * texPos.x;
			inset.y = Screen.height * texPos.y;

		 	// Height copies the width, giving a square: 0.1 on a 1280-wide screen gives 128 by
		 	// 128.
		 	if (fitScale){
		 		inset.height = Screen.width * texSize.x;
		 	}
		 	GetComponent<GUITexture>().pixelInset = inset;
	 		
		}
		
		
		
		public void  Update () {
				
		}
		
		
}
