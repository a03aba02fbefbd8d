/*
 * Picks one of eighteen champion objects as the hero and places the main camera for it. During a
 * race, it moves the hero and a foe along the x axis every frame. Control runs through static
 * flags (setSpeed, setFoe, switchCam, run, runTo, runFoe, runFoeClick) that any code can raise;
 * Update acts on them and clears the one-shot ones. Speeds fall by four units per second, and each
 * click adds a boost that is larger the slower the runner is. A runner stops and idles at zero
 * speed. Start calls SelectHero first because later steps need HERO.
 */
using UnityEngine;

public class hero : MonoBehaviour {

    /// <summary>
    /// While true, the hero advances every frame of a race; Update clears it when the hero's speed
    /// decays to zero.
    /// </summary>
    [System.NonSerialized]
    public static bool run;
    public GameObject HERO;
    public GameObject FOE;
    public GameObject guiSpeed;

    /// <summary>
    /// Candidates for HERO, chosen in SelectHero by unlockLogic.champVal from 1 to 18.
    /// </summary>
    public GameObject Champ1;
    public GameObject Champ2;
    public GameObject Champ3;
    public GameObject Champ4;
    public GameObject Champ5;
    public GameObject Champ6;
    public GameObject Champ7;
    public GameObject Champ8;
    public GameObject Champ9;
    public GameObject Champ10;
    public GameObject Champ11;
    public GameObject Champ12;
    public GameObject Champ13;
    public GameObject Champ14;
    public GameObject Champ15;
    public GameObject Champ16;
    public GameObject Champ17;
    public GameObject Champ18;

    public GameObject cam;
    /// <summary>
    /// Passed by ref to SmoothDamp, which rewrites it each frame, so it holds velocity state rather
    /// than a configured speed.
    /// </summary>
    public float camSpeed;
    public float camSmothTime;

    [System.NonSerialized]
    public static bool runTo;
    [System.NonSerialized]
    public static bool runFoe;

    /// <summary>
    /// Current hero speed in x units per second, also written to guiSpeed.
    /// </summary>
    [System.NonSerialized]
    public static float stepSpeed;
    [System.NonSerialized]
    public static float stepSpeedFoe;

    /// <summary>
    /// Speed a stopped hero restarts at and the reference for the click boost; it comes from
    /// animalSpeed.heroSpeed, or 150 when beFirst is set.
    /// </summary>
    public float savedStepSpeed;
    [System.NonSerialized]
    public static float savedStepSpeedFoe;

    [System.NonSerialized]
    public static bool setSpeed;
    [System.NonSerialized]
    public static bool heroIsSet;
    /// <summary>
    /// Holds the position the hero would reach after one second at the boosted speed; nothing in
    /// this class reads it.
    /// </summary>
    public float target;
    public float targetFoe;
    public float runSmothTime;
    /// <summary>
    /// Per-second change added to stepSpeed; every assignment in this class sets it to -4.
    /// </summary>
    public float stepMultiplay;
    public float stepMultiplayFoe;
    [System.NonSerialized]
    public static bool setFoe;
    [System.NonSerialized]
    public static int foeSpeed;
    [System.NonSerialized]
    public static bool runFoeClick;
    [System.NonSerialized]
    public static bool recievedFoeSpeed;

    [System.NonSerialized]
    public static string foeName;

    public GameObject heroCamera;

    [System.NonSerialized]
    public static bool switchCam;

    public int champPrefs;

    public bool beFirst;

    void Start()
    {
        SelectHero();
        // Must follow SelectHero because it needs HERO; it throws if the chosen champion has no
        // child named heroCam.
        heroCamera = HERO.transform.Find("heroCam").gameObject;
        savedStepSpeed = animalSpeed.heroSpeed;

        run = false;
        runFoe = false;
        HERO.GetComponent<Animation>().CrossFade("idle");
        stepMultiplay = -4;
        stepMultiplayFoe = -4;

    }

    void Update()
    {
        // SelectHero raises setSpeed, so the first frame after Start re-reads the speed here, and
        // this is the only place beFirst takes effect.
        if (setSpeed == true)
        {
            savedStepSpeed = animalSpeed.heroSpeed;
            if (beFirst == true)
                savedStepSpeed = 150;
            setSpeed = false;
        }

        // Either this class's flag or scoreBoard's switches to the hero's own camera; both are
        // cleared so the switch happens once.
        if (switchCam == true || scoreBoard.switchCam== true)
        {
            switchCam = false;
            scoreBoard.switchCam = false;
            cam.SetActive(false);
            heroCamera.SetActive(true);
        }


        if (setFoe == true)
        {
            // Copied before the foe lookup; if it is zero, the race branch below falls back to the
            // average stored in PlayerPrefs.
            savedStepSpeedFoe = foeSpeed;

            setFoe = false;
            
                SelectFoe();
        }

        if (RaceLogic.race == true)
        {
            // Parented once so the camera travels with the hero; x is then eased toward the hero's
            // x with a 0.05 second smoothing time, and y and z are kept.
            if (cam.transform.IsChildOf(HERO.transform) == false)
                cam.transform.parent = HERO.transform;
            
                Vector3 temp = cam.transform.position;
                temp.x = Mathf.SmoothDamp(cam.transform.position.x, HERO.transform.position.x, ref camSpeed, 0.05f);
                cam.transform.position = temp; 
        }

        if (run == true)
        {
            if (RaceLogic.race == true)
            {
                // A hero that stopped at zero restarts at its saved speed when run is raised
                // again.
                if (stepSpeed <= 0)
                    stepSpeed = savedStepSpeed;

                if (stepSpeed <= savedStepSpeed / 2)
                    stepMultiplay = -4;

                Vector3 temp = HERO.transform.position;
                // Position advances before speed decays, so each frame moves at the speed left by
                // the previous frame.
                temp.x = HERO.transform.position.x + Time.deltaTime * stepSpeed;
                HERO.transform.position = temp;
                stepSpeed = stepSpeed + stepMultiplay * Time.deltaTime;

                if (runTo == true)
                {
                    runTo = false;
                    // Adds 25 × saved / current, so slower runners gain more. With saved 100, a
                    // hero at 50 gains 50 and returns to 100, while one at 100 gains 25 and
                    // reaches 125.
                    stepSpeed = stepSpeed + 25 * (savedStepSpeed / stepSpeed);
                    target = (HERO.transform.position.x) + stepSpeed;
                    stepMultiplay = -4;
                    HERO.GetComponent<Animation>().CrossFade("run");
                }

                // Clamps the speed to zero, so the display reads 0.0, and returns the hero to
                // idle.
                if (stepSpeed <= 0)
                {
                    stepSpeed = 0;
                    run = false;
                    HERO.GetComponent<Animation>().CrossFade("idle");
                }
                // Formats the speed with one decimal place, so 87.25 shows as 87.3.
                guiSpeed.GetComponent<GUIText>().text = stepSpeed.ToString("F1");
            }
        }
        if (runFoe == true)
        {
            if (RaceLogic.race == true)
            {
                // Zero means setFoe supplied no speed, so the value comes from the key "avgSpeed"
                // plus RaceLogic.foeVal (for foeVal 3, avgSpeed3). PlayerPrefs.GetInt returns 0
                // when the key is missing.
                if (savedStepSpeedFoe == 0)
                {
                    string foeString = "avgSpeed" + RaceLogic.foeVal.ToString();
                    savedStepSpeedFoe = PlayerPrefs.GetInt(foeString);
                    stepSpeedFoe = savedStepSpeedFoe;
                }
                if (stepSpeedFoe <= 0)
                    stepSpeedFoe = savedStepSpeedFoe;

                if (stepSpeedFoe <= savedStepSpeedFoe / 2)
                    stepMultiplayFoe = -4;

                Vector3 temp = FOE.transform.position;
                temp.x = FOE.transform.position.x + (Time.deltaTime * stepSpeedFoe);
                FOE.transform.position = temp;
                stepSpeedFoe = stepSpeedFoe + stepMultiplayFoe * Time.deltaTime;

                // Same boost rule as the hero's runTo, driven by runFoeClick; the foe's speed is
                // not written to the GUI.
                if (runFoeClick == true)
                {
                    runFoeClick = false;
                    stepSpeedFoe = stepSpeedFoe + 25 * (savedStepSpeedFoe / stepSpeedFoe);
                    targetFoe = (FOE.transform.position.x) + stepSpeedFoe;
                    stepMultiplayFoe = -4;
                    FOE.GetComponent<Animation>().CrossFade("run");
                }

                if (stepSpeedFoe <= 0)
                {
                    stepSpeedFoe = 0;
                    runFoe = false;
                    FOE.GetComponent<Animation>().CrossFade("idle");
                }
            }
        }
    }

    void Spawn()
    {
        print("spawn");
    }

    void SelectFoe()
    {
        // Takes a GameObject tagged "foe", or null when none exists.
        FOE = GameObject.FindGameObjectWithTag("foe");
    }

    void SelectHero()
    {
        // Zero is treated as no choice made yet and maps to the first champion.
        if (unlockLogic.champVal == 0)
            unlockLogic.champVal = 1;
        print(unlockLogic.champVal);

        // Resets y and z to the first champion's values and keeps x; the matching branch below
        // then sets that champion's own y and z.
        cam.transform.position = new Vector3(cam.transform.position.x, 5.630582f, -2.975233f);

        // A value outside 1 to 18 matches no branch, so HERO keeps whatever the Inspector
        // assigned.
        if (unlockLogic.champVal == 1)
        {

            HERO = Champ1;

            cam.transform.position = new Vector3(cam.transform.position.x, 5.630582f, -2.975233f); 
        }
        else if (unlockLogic.champVal == 2)
        {

            HERO = Champ2;

            cam.transform.position = new Vector3(cam.transform.position.x, 2.556138f, -0.7842443f); 
        }
        else if (unlockLogic.champVal == 3)
        {

            HERO = Champ3;

            cam.transform.position = new Vector3(cam.transform.position.x, 3.970459f, -1.864444f); 
        }
        else if (unlockLogic.champVal == 4)
        {

            HERO = Champ4;

            cam.transform.position = new Vector3(cam.transform.position.x, 10.8f, -6.845611f); 
        }
        else if (unlockLogic.champVal == 5)
        {

            HERO = Champ5;
            
            cam.transform.position = new Vector3(cam.transform.position.x, 7.310293f, -4.267578f); 
        }
        else if (unlockLogic.champVal == 6)
        {

            HERO = Champ6;
            
            cam.transform.position = new Vector3(cam.transform.position.x, 1.746321f, -0.1941642f); 
        }
        else if (unlockLogic.champVal == 7)
        {

            HERO = Champ7;
            
            cam.transform.position = new Vector3(cam.transform.position.x, 2.481763f, -0.7234413f); 
        }
        else if (unlockLogic.champVal == 8)
        {

            HERO = Champ8;
            
            cam.transform.position = new Vector3(cam.transform.position.x, 4.464754f, -2.140284f); 
        }
        else if (unlockLogic.champVal == 9)
        {

            HERO = Champ9;
            
            cam.transform.position = new Vector3(cam.transform.position.x, 5.047307f, -2.595576f); 
        }
        else if (unlockLogic.champVal == 10)
        {

            HERO = Champ10;
            
            cam.transform.position = new Vector3(cam.transform.position.x, 3.503541f, -1.417571f); 
        }
        else if (unlockLogic.champVal == 11)
        {

            HERO = Champ11;
            
            cam.transform.position = new Vector3(cam.transform.position.x, 4.345934f, -2.065106f); 
        }
        else if (unlockLogic.champVal == 12)
        {

            HERO = Champ12;
            
            cam.transform.position = new Vector3(cam.transform.position.x, 4.383427f, -2.138662f); 
        }
        else if (unlockLogic.champVal == 13)
        {

            HERO = Champ13;

            cam.transform.position = new Vector3(cam.transform.position.x, 3.985674f, -1.808218f); 
        }
        else if (unlockLogic.champVal == 14)
        {

            HERO = Champ14;

            cam.transform.position = new Vector3(cam.transform.position.x, 2.289319f, -0.5336428f); 
        }
        else if (unlockLogic.champVal == 15)
        {

            HERO = Champ15;

            cam.transform.position = new Vector3(cam.transform.position.x, 5.584041f, -2.934242f); 
        }
        else if (unlockLogic.champVal == 16)
        {

            HERO = Champ16;
            
            cam.transform.position = new Vector3(cam.transform.position.x, 4.1f, -1.86f);
        }
        else if (unlockLogic.champVal == 17)
        {

            HERO = Champ17;
            
            cam.transform.position = new Vector3(cam.transform.position.x, 3.81f, -1.71f);
        }
        else if (unlockLogic.champVal == 18)
        {

            HERO = Champ18;

            cam.transform.position = new Vector3(cam.transform.position.x, 3.8f, -1.67f);
        }

        // Offset is local to the chosen champion's parent. After the tag, raising setSpeed makes
        // the next Update reload the hero's speed.
        HERO.transform.localPosition = new Vector3(0.11f, -1f, 2f);
        HERO.tag = "Player";
        setSpeed = true;
        heroIsSet = true;
    }
}
