/*
 * Moves this object forward at walkSpeed while the first object tagged animal plays its walk
 * animation, and turns it around y by the touch's horizontal drag times walkSpeed each frame.
 */
using System;
using UnityEngine;

[System.Serializable]
public class animalControl : MonoBehaviour
{
    public float
        walkSpeed;


    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (GameObject.FindGameObjectWithTag("animal")
            .GetComponent<Animation>()
            .IsPlaying("walk"))
        {
            transform.position += transform.forward * walkSpeed * Time.deltaTime;
            transform.eulerAngles = new Vector3(
                transform.eulerAngles.x,
                transform.eulerAngles.y + touchEvent.deltaPosition.x * walkSpeed * Time.deltaTime,
                transform.eulerAngles.z
            );
        }
    }
}
