/*
 * Switches an animal between two animations at random intervals, each drawn between minRand and
 * maxRand. Update adds frame time to Timer, and past the limit it crossfades to the other clip and
 * draws a new limit. The spline pauses while anim2 plays unless dontStop is set.
 */
using UnityEngine;

public class animalEvents : MonoBehaviour {

    public SWS.splineMove moveReff;

    public bool dontStop;

    public string anim1;
    public string anim2;
    public string idle;

    public float minRand;
    public float maxRand;

    public float randomActionTimer;
	public float Timer;


    void Start () {
		GetComponent<Animation>().Play(anim1);
		randomActionTimer = Random.Range (minRand, maxRand);
	}
	
	void Update () {
		
	Timer += Time.deltaTime;
		
		if (Timer > randomActionTimer) {

			if(GetComponent<Animation>().IsPlaying(anim1)){
				if(!dontStop)
				{
				moveReff.Pause(0);
				}
				GetComponent<Animation>().CrossFade(anim2);
			}else{
				moveReff.Resume();
				GetComponent<Animation>().CrossFade(anim1);
				}
			
			randomActionTimer = Random.Range (minRand, maxRand);
			Timer = 0;
		}


    }
	
}
