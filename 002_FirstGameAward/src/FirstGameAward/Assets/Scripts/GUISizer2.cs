/*
 * Sets the attached GUITexture's pixel inset once at start from one size fraction and a position
 * fraction of the screen.
 */
using UnityEngine;

[System.Serializable]
public class GUISizer2 : MonoBehaviour {
		public float texSize = 0.0f;
		public Vector2 textPosition;


		public void  Start (){
		
			// Sizer
		
			Rect inset = GetComponent<GUITexture>().pixelInset;
			// One factor for both sides keeps the screen's aspect rather than a square.
			inset.width = Screen.width * texSize;
			inset.height = Screen.height * texSize;

			//text pos

			inset.x = Screen.width * textPosition.x;
			inset.y = Screen.height * textPosition.y;
			GetComponent<GUITexture>().pixelInset = inset;

		}
		
		
		
		
		public void  Update () {
				
		}
		
}
