/*
 * Scales this object uniformly by Screen.width / 480 and places it at a fraction of the screen.
 * For example, on a 960×640 screen the scale doubles and position (0.5, 0.25) lands at (480, 160).
 */
using System;
using UnityEngine;

[System.Serializable]
public class Sizer : MonoBehaviour
{
    public Vector2 position;

    public virtual void Start()
    {
        Vector3 scale = transform.localScale;
        scale.x = transform.localScale.x * (Screen.width / 480f);
        transform.localScale = scale;
        scale = transform.localScale;
        scale.y = transform.localScale.y * (Screen.width / 480f);
        transform.localScale = scale;
        scale = transform.localScale;
        scale.z = transform.localScale.z * (Screen.width / 480f);
        transform.localScale = scale;
        Vector3 pos = transform.position;
        pos.x = Screen.width * position.x;
        transform.position = pos;
        pos = transform.position;
        pos.y = Screen.height * position.y;
        transform.position = pos;
    }
}
