/*
 * Stops the jeep's spline movement when it enters a trigger tagged stopPoint or endPoint, sets the
 * static pauseJeep flag and clears the CameraEvents speed flags; an endPoint also sets
 * adsInit.showInter.
 */
using UnityEngine;
public class JeepEvents : MonoBehaviour {
    //variables
    public SWS.splineMove moveReff;
    public SWS.splineMove rhinoReff;
    // static 
    public static bool pauseJeep;
    public static bool showInter;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider col) {
        if (col.transform.tag == "stopPoint") {
            moveReff.Pause(0);
            pauseJeep = true;
            Debug.Log("stop point");
			CameraEvents.slow = false;
			CameraEvents.normal = false;
			CameraEvents.fast = false;
        }

        if (col.transform.tag == "endPoint") {
            moveReff.Pause(0);
            pauseJeep = true;
            Debug.Log("stop point");
            CameraEvents.slow = false;
            CameraEvents.normal = false;
            CameraEvents.fast = false;
            adsInit.showInter = true;
        }
    }
}
