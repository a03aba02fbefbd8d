/*
 * Tracks one pointer from touches or the mouse and moves touchSphere to follow it in screen
 * coordinates. When there is no input, the sphere is parked at z -2500; while input is active, it
 * sits at z -15. Each frame it publishes the pointer's movement since the last sample through
 * statics: deltaTip, its length hypotenuse, and a stall flag. In touch mode, horizontal swipes
 * also orbit cam around target while the object tagged "animal" plays its idle animation.
 * mouseEnabled switches to mouse mode at Start, and noTouch turns off input in touch mode and
 * pointer tracking in mouse mode.
 */
using UnityEngine;

[System.Serializable]
public class touchEvent : MonoBehaviour {
	
	public GameObject touchSphere;
	public bool mouseEnabled;
	public static Vector2 lastPos;
	public static float hypotenuse;
	public static Touch touch;
	public static bool stall;
	public static int count;
	public static Vector2 deltaTip;
	public static bool mouseControl;
	public static bool globalTouch;
	public static bool noTouch;
	
	public static Vector2 deltaPosition;
	public GameObject cam;
	public float speedMod;
	public GameObject target;
	public float moveX;
	public float moveY;
	public float swipeSpeed;

	
	// Use this for initialization
	public virtual void Start () {
	
		if(mouseEnabled) mouseControl = true;
	}
	
	// Update is called once per frame
	public virtual void Update () {

		
		
		if(!mouseControl && !noTouch){
			
			count = Input.touchCount;
			//move out of 3D space
			if(count <= 0){
				Vector3 temp = touchSphere.transform.position;
				temp.z = -2500;
				touchSphere.transform.position = temp;
				
				// lastPos at (0,0) means no previous point, so the first touch of a gesture
				// measures a zero delta. A real touch at exactly (0,0) is treated the same way.
				lastPos.x =0;
				lastPos.y =0;
			}
			
			//search through the touches
			for(int i = 0;i < count;i++){
				touch = Input.GetTouch(i);
				
				// Only Began and Moved touches are processed; stationary, ended and cancelled
				// touches are skipped.
				if(Input.GetTouch(i).phase != TouchPhase.Moved){
					if(Input.GetTouch(i).phase != TouchPhase.Began){
						continue;
					}
				}
			
				if(lastPos.x ==0 && lastPos.y ==0){
					Vector3 temp = touchSphere.transform.position;
					temp.z = -15;
					touchSphere.transform.position = temp;
					
					lastPos.x =touch.position.x;
					lastPos.y =touch.position.y;
				}
				
				deltaTip.y = Mathf.Abs(touch.position.y) - Mathf.Abs(lastPos.y);
				deltaTip.x = Mathf.Abs(touch.position.x) - Mathf.Abs(lastPos.x);
				
				
				Vector3 temp2 = touchSphere.transform.position;
				temp2.x = touch.position.x;
				touchSphere.transform.position = temp2;
				
				Vector3 temp3 = touchSphere.transform.position;
				temp3.y = touch.position.y;
				touchSphere.transform.position = temp3;
				
				// For example, a move from (100,200) to (103,204) gives a delta of (3,4) and a
				// hypotenuse of 5.
				hypotenuse = Mathf.Sqrt((Mathf.Pow(deltaTip.y,2)) +(Mathf.Pow(deltaTip.x,2)));
				print(hypotenuse);
				
				// A stall is flagged when either axis did not change since the last sample.
				if(touch.position.x - lastPos.x==0 || touch.position.y - lastPos.y==0){
					stall = true;
					print("stall");
				}
				else stall = false;
				
				lastPos.x = touch.position.x;
				lastPos.y = touch.position.y;
				
				
				print(moveX);
				
				deltaPosition = Input.GetTouch(i).deltaPosition;
				
				// The vertical swipe feeds moveX and the horizontal swipe feeds moveY. Only moveY
				// is used, as the rotation axis, where its sign sets the orbit direction; the
				// angle is always 20 × deltaTime × speedMod.
				moveX= -Input.GetTouch(i).deltaPosition.y*swipeSpeed;
				moveY = Input.GetTouch(i).deltaPosition.x*swipeSpeed;
				if(GameObject.FindGameObjectWithTag("animal").GetComponent<Animation>().IsPlaying("idle"))
					cam.transform.RotateAround(target.transform.position, new Vector3(0,moveY,0), 20 * Time.deltaTime * speedMod);
			}
	}//end of touch control
else{
			
			
			if(mouseControl){
			
				//set the temp value
				
			if(Input.GetMouseButton(0) && !noTouch){
				Vector3 temp = touchSphere.transform.position;
				temp.z = -15;
				touchSphere.transform.position = temp;
				count = 1;
			
				deltaTip.y = Mathf.Abs(Input.mousePosition.y) - Mathf.Abs(lastPos.y);
				deltaTip.x = Mathf.Abs(Input.mousePosition.x) - Mathf.Abs(lastPos.x);
				
				Vector3 pos2 = touchSphere.transform.position;
				pos2.x =  Input.mousePosition.x;
				touchSphere.transform.position = pos2;
				
				Vector3 pos3 = touchSphere.transform.position;
				pos3.y = Input.mousePosition.y;
				touchSphere.transform.position = pos3;
				
				hypotenuse = Mathf.Sqrt((Mathf.Pow(deltaTip.y,2)) +(Mathf.Pow(deltaTip.x,2)));
				
				// With the mouse, only an unchanged x counts as a stall.
				if(Input.mousePosition.x - lastPos.x==0)
					stall = true;
				else stall = false;
			}
			
			else{
				count = 0;
				Vector3 temp = touchSphere.transform.position;
				temp.z = -2500;
				touchSphere.transform.position = temp;
			}

			// lastPos follows the cursor even when the button is up, so the first pressed frame
			// measures from the previous frame's cursor position.
			lastPos.x = Input.mousePosition.x;
			lastPos.y = Input.mousePosition.y;
		}//end of mouseControl
		}
	}
}
