/*
 * Places the attached GUIText once at start, with texPos as fractions of screen size, and can
 * scale its font to screen width.
 */
using UnityEngine;

[System.Serializable]
public class GUITextPos : MonoBehaviour {
		public Vector2 texPos = Vector2.zero;
		public int fontSize;//for custom scale font
		
		public void  Start (){
		
			// Sizer
		
			Vector2 offset = GetComponent<GUIText>().pixelOffset;
			offset.x = Screen.width * texPos.x;
			offset.y = Screen.height * texPos.y;
			GetComponent<GUIText>().pixelOffset = offset;

			// Integer math: 20 on an 800-wide screen gives 16, while zero or less keeps the
			// existing size.
			if (fontSize>0){
				GetComponent<GUIText>().fontSize = fontSize * Screen.width/1000;
			} 
			
			
		}
		
		
		
		
		
		public void  Update () {
				
		}
		
}
