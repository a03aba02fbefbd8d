/*
 * Static flags and a drive pitch starting at 1, shared through the class itself rather than
 * through any instance.
 */
using UnityEngine;

public class CameraEvents : MonoBehaviour {
    // static 
    public static bool slow;
    public static bool normal;
    public static bool fast;
    public static bool shiftSound;
    public static bool pauseJeep;
    public static bool jeepIsDriving;
    public static bool jeepStartSound;
    public static float pitchDrive = 1;
}
