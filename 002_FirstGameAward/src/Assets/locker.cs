/*
 * Shows whether the currently selected champion is unlocked, and greys the play and multiplayer
 * buttons and shows its price when it is not. Update acts on three static flags once each and
 * clears them: lockCheck refreshes the display, playUnlockSound plays the unlock clip, and
 * falseBuy shows lockMessege for 1.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class locker : MonoBehaviour {
    public GameObject LockState;

    [System.NonSerialized]
    public static bool falseBuy;

    public GameObject lockMessege;

    public GameObject cost;
    public GameObject costIcon;

    public int costVal;

    public AudioClip unlockSound;

    [System.NonSerialized]
    public static bool lockCheck;

    [System.NonSerialized]
    public static bool playUnlockSound;

    public GameObject playButton;
    public GameObject multiplayerButton;
        

	void Start () {
        // Forces one refresh on the first frame; any later refresh needs the flag raised again.
        lockCheck = true;
	}
	
	void Update () {
        if (lockCheck == true)
        {
            lockCheck = false;

            // Both heroUnlocked and animalPrice are indexed directly by champVal; a value of 1 or
            // more counts as unlocked.
            if (unlockLogic.heroUnlocked[unlockLogic.champVal] >= 1)
            {
                playButton.GetComponent<GUITexture>().texture = (Texture)Resources.Load("Textures/buttonPlay");
                multiplayerButton.GetComponent<GUITexture>().texture = (Texture)Resources.Load("Textures/olympicWing");

                GetComponent<GUITexture>().texture = (Texture)Resources.Load("Textures/unlocked");
                LockState.GetComponent<GUIText>().text = "Unlocked!";

                cost.SetActive(false);
                costIcon.SetActive(false);
            }
            else 
            {
                playButton.GetComponent<GUITexture>().texture = (Texture)Resources.Load("Textures/buttonPlayGrey");
                multiplayerButton.GetComponent<GUITexture>().texture = (Texture)Resources.Load("Textures/olympicWingGrey");
                
                GetComponent<GUITexture>().texture = (Texture)Resources.Load("Textures/locked");
                LockState.GetComponent<GUIText>().text = " Unlock";

                cost.SetActive(true);
                costIcon.SetActive(true);

                costVal = unlockLogic.animalPrice[unlockLogic.champVal];
                cost.GetComponent<GUIText>().text = costVal.ToString();

                // The thumbs-up coin icon appears when coins.amount at least equals the price, for
                // example 300 coins against a price of 250.
                if (coins.amount >= unlockLogic.animalPrice[unlockLogic.champVal])
                {
                    costIcon.GetComponent<GUITexture>().texture = (Texture)Resources.Load("Textures/coin_thumbs__Up");
                }
                else
                {
                    costIcon.GetComponent<GUITexture>().texture = (Texture)Resources.Load("Textures/coin_thumbs__BW");
                }
            }
        }

        if (playUnlockSound == true)
        {
            playUnlockSound = false;
            GetComponent<AudioSource>().PlayOneShot(unlockSound, 1);
        }

        if (falseBuy == true)
        {
            falseBuy = false;
            StartCoroutine(FalseBuy());
        }
	}

    /// <summary>
    /// Runs as a coroutine so Update is not blocked. Each falseBuy starts its own copy, so the
    /// earliest one to finish hides the message.
    /// </summary>
    IEnumerator FalseBuy()
    {
        lockMessege.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        lockMessege.SetActive(false);
    }
}
