/*
 * Runs a race scene: once the hero flag is raised, Update places runners for one of three modes,
 * runs a countdown, and then times the race. A class race fills the track with seven copies of the
 * selected champion. An animal race moves randomly drawn scene champions into lanes. A multiplayer
 * race selects the hero and spawns a foe chosen by foeVal once every readiness flag is set. Each
 * mode ends in StartRace, which sets the static race flag that drives the timer text. The static
 * flags are consumed here as one-shot signals.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class RaceLogic : MonoBehaviour
{
    /// <summary>
    /// Set by StartRace when the countdown ends; while it is true, Update advances gameTime each
    /// frame. It is static, so every RaceLogic shares the same value.
    /// </summary>
    [System.NonSerialized]
    public static bool
        race;

    /// <summary>
    /// Champ1 to Champ18 are the scene's champions. SelectHero, SelectFoe and SpawnChamps each map
    /// an index n to the field Champn.
    /// </summary>
    public GameObject
        Champ1;

    public GameObject
        Champ2;

    public GameObject
        Champ3;

    public GameObject
        Champ4;

    public GameObject
        Champ5;

    public GameObject
        Champ6;

    public GameObject
        Champ7;

    public GameObject
        Champ8;

    public GameObject
        Champ9;

    public GameObject
        Champ10;

    public GameObject
        Champ11;

    public GameObject
        Champ12;

    public GameObject
        Champ13;

    public GameObject
        Champ14;

    public GameObject
        Champ15;

    public GameObject
        Champ16;

    public GameObject
        Champ17;

    public GameObject
        Champ18;

    /// <summary>
    /// Lane position. Each mode resets it to (0.11, -1, 2) and then steps z forward before each
    /// placement.
    /// </summary>
    public Vector3
        spawnPosition;

    public GameObject
        selectedChamp;

    /// <summary>
    /// Counts champions placed by Spawn. SpawnChamps keeps drawing while this count is at most 6.
    /// </summary>
    public int
        maxSpawners;

    public float
        distance;

    /// <summary>
    /// Seconds elapsed since race became true. Start resets it to 0 and Update shows it with two
    /// decimals.
    /// </summary>
    [System.NonSerialized]
    public static float
        gameTime;

    public GameObject
        timeWatchGUI;

    /// <summary>
    /// One-shot signal. Update clears it on the next frame and latches winner, which freezes the
    /// shown time.
    /// </summary>
    [System.NonSerialized]
    public static bool
        setFinishTime;

    /// <summary>
    /// Once true, the timer text stops updating, but gameTime keeps counting while race stays true.
    /// </summary>
    public bool
        winner;

    public bool
        classRace;

    public bool
        animalRace;

    public bool
        multiplayerRace;

    /// <summary>
    /// Prefab picked by SelectHero; SpawnClones instantiates seven copies of it.
    /// </summary>
    public GameObject
        heroClass;

    /// <summary>
    /// Picked by SelectFoe from foeVal and instantiated once by SpawnFoe.
    /// </summary>
    public GameObject
        foeClass;

    public int
        champPrefs;

    public GameObject
        helpGUI;

    public AudioClip
        onYourMarks;

    /// <summary>
    /// Index of the multiplayer opponent. Both 0 and 1 pick Champ1, and a value outside 0–18 leaves
    /// foeClass as it was.
    /// </summary>
    [System.NonSerialized]
    public static int
        foeVal;

    [System.NonSerialized]
    public static bool
        showInterstitial;

    public GameObject
        multiplayerMenu;

    /// <summary>
    /// Only the host starts its countdown inside the setup branch and raises sendStartRaceMark. A
    /// non-host starts its countdown when startMultiplayerRace is raised.
    /// </summary>
    [System.NonSerialized]
    public static bool
        isHost;

    [System.NonSerialized]
    public static bool
        sendStartRaceMark;

    [System.NonSerialized]
    public static bool
        startMultiplayerRace;

    /// <summary>
    /// readyToStart and hostSelected must both be true, together with multiplayerIsOn, before a
    /// multiplayer race is set up. Both are cleared when setup runs, so it happens once.
    /// </summary>
    [System.NonSerialized]
    public static bool
        readyToStart;

    [System.NonSerialized]
    public static bool
        multiplayerIsOn;

    [System.NonSerialized]
    public static bool
        hostSelected;

    public GameObject
        homeButton;


    public virtual void Start()
    {
        // The home button is visible only until the race starts; Update hides it once race is true
        // in a multiplayer race.
        if (multiplayerRace) homeButton.SetActive(true);
        distance = Screen.width;
        // gameTime is static, so it has to be cleared here or the previous race's time would carry
        // over into this scene.
        gameTime = 0;
		// The multiplayer menu is hidden if multiplayer is already on, on iPhone, or when the
		// HoldState preference is 1. GetInt returns 0 for a missing key, so an unset preference
		// leaves the menu alone.
		if (multiplayerIsOn) multiplayerMenu.SetActive(false);
        if (Application.platform == RuntimePlatform.IPhonePlayer) multiplayerMenu.SetActive(false);
		if (PlayerPrefs.GetInt("HoldState") == 1) multiplayerMenu.SetActive(false);
    }

    public virtual void Update()
    {
        // heroIsSet triggers race setup, and each mode branch clears it so setup runs once. In
        // multiplayer it stays raised until all readiness flags hold, so the check repeats every
        // frame until then.
        if (hero.heroIsSet)
        {
            champPrefs = PlayerPrefs.GetInt("champ");
            if (classRace)
            {
                hero.heroIsSet = false;
                SelectHero();
                SpawnClones();
                print("class race");
                print(PlayerPrefs.GetInt("champ"));
                // The help overlay appears only for champions below 3. For example, champVal 2
                // shows it for three seconds while the countdown runs alongside it.
                if (unlockLogic.champVal < 3)
                {
                    print("help gui");
                    StartCoroutine(HelpGUI());
                }
                StartCoroutine(StartRace());
            }
            // Unlike the class race, this mode places existing scene champions instead of
            // instantiating copies.
            if (animalRace)
            {
                hero.heroIsSet = false;
                SpawnChamps();
                adsInit.showInter = true;
                StartCoroutine(StartRace());
            }
            if (multiplayerRace && multiplayerIsOn && readyToStart && hostSelected)
            {
                readyToStart = false;
                hero.heroIsSet = false;
                hostSelected = false;
                multiplayerMenu.SetActive(false);
                SelectHero();
                // SelectHero only sets heroClass here; the only object instantiated is the foe
                // chosen from foeVal.
                SpawnFoe();
                hero.setFoe = true;
                print("starting race with host -> " + isHost);
                print("starting race with host -> " + isHost);
                // The host starts the countdown right away. A non-host waits for
                // startMultiplayerRace in the block below.
                if (isHost)
                {
                    sendStartRaceMark = true;
                    print("starting race!!");
                    StartCoroutine(StartRace());
                }
            }
        }
        // Lets the countdown be started by raising this static flag. The flag is cleared first, so
        // only one StartRace coroutine begins per signal.
        if (startMultiplayerRace)
        {
            startMultiplayerRace = false;
            StartCoroutine(StartRace());
            print("starting race!!!!!");
        }
        if (race)
        {
            if (multiplayerRace && homeButton.activeSelf) 
            {
                homeButton.SetActive(false);
            }
            gameTime += Time.deltaTime;
            // F2 rounds to two decimals; for example, 12.348 seconds shows as 12.35. The text is
            // skipped once winner is set.
            if (!winner) timeWatchGUI.GetComponent<GUIText>().text = gameTime.ToString("F2");
        }

        // Consumes the finish signal in the same frame it is seen, so setting it repeatedly never
        // undoes winner.
        if (setFinishTime)
        {
            if (!winner) winner = true;
            setFinishTime = false;
        }
    }

    /// <summary>
    /// Waits 2 s, plays the onYourMarks clip at full volume, then sets race 5 s later, so racing
    /// begins 7 s after the call. It needs an AudioSource on this object.
    /// </summary>
    public virtual IEnumerator StartRace()
    {
        yield return new WaitForSeconds(2);
        GetComponent<AudioSource>().PlayOneShot(
          onYourMarks, 1);
        yield return new WaitForSeconds(5);
        race = true;
        print("race = true");
        print(PlayerPrefs.GetInt("champ"));
    }

    /// <summary>
    /// Shows the help overlay for three seconds, then hides it again.
    /// </summary>
    public virtual IEnumerator HelpGUI()
    {
        helpGUI.SetActive(true);
        yield return new WaitForSeconds(3);
        helpGUI.SetActive(false);
    }

    /// <summary>
    /// Moves selectedChamp 1.75 further along z. From the reset z of 2, the first champion lands at
    /// 3.75 and the second at 5.5. Its new local x of 0.11 is not negative, so SpawnChamps will not
    /// pick it again.
    /// </summary>
    public virtual void Spawn()
    {
        spawnPosition.z += 1.75f;
        selectedChamp.transform.localPosition = spawnPosition;
        maxSpawners++;
        print("spawn");
    }

    /// <summary>
    /// Instantiates foeClass at z 8, the same spot as the first class-race clone, at x 0.11 and y
    /// -2.2, scaled 2.5 times and tagged foe.
    /// </summary>
    public virtual void SpawnFoe()
    {
        SelectFoe();
        spawnPosition = new Vector3(.11f, -1, 2);
        spawnPosition.z += 6;
        GameObject foe = (GameObject) UnityEngine.Object.Instantiate(
          foeClass,
          new Vector3(.11f, -2.2f, spawnPosition.z),
          foeClass.transform.rotation);
        foe.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
        foe.tag = "foe";
    }

    /// <summary>
    /// Instantiates seven copies of heroClass in one row. z starts at 8 and steps by 4.75 (8,
    /// 12.75, 17.5 … 36.5); each copy sits at x 0.11 and y -2.2, is scaled 2.5 and tagged animal.
    /// </summary>
    public virtual void SpawnClones()
    {
        spawnPosition = new Vector3(.11f, -1, 2);
        // first clone
        spawnPosition.z += 6;
        GameObject clone = (GameObject) UnityEngine.Object.Instantiate(
          heroClass,
          new Vector3(.11f, -2.2f, spawnPosition.z),
          heroClass.transform.rotation);
        clone.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
        clone.tag = "animal";
        // second clone
        spawnPosition.z += 4.75f;
        GameObject clone2 = (GameObject) UnityEngine.Object.Instantiate(
          heroClass,
          new Vector3(.11f, -2.2f, spawnPosition.z),
          heroClass.transform.rotation);
        clone2.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
        clone2.tag = "animal";
        // third clone
        spawnPosition.z += 4.75f;
        GameObject clone3 = (GameObject) UnityEngine.Object.Instantiate(
          heroClass,
          new Vector3(.11f, -2.2f, spawnPosition.z),
          heroClass.transform.rotation);
        clone3.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
        clone3.tag = "animal";
        // fourth clone
        spawnPosition.z += 4.75f;
        GameObject clone4 = (GameObject) UnityEngine.Object.Instantiate(
          heroClass,
          new Vector3(.11f, -2.2f, spawnPosition.z),
          heroClass.transform.rotation);
        clone4.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
        clone4.tag = "animal";
        // fifth clone
        spawnPosition.z += 4.75f;
        GameObject clone5 = (GameObject) UnityEngine.Object.Instantiate(
          heroClass,
          new Vector3(.11f, -2.2f, spawnPosition.z),
          heroClass.transform.rotation);
        clone5.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
        clone5.tag = "animal";
        // sixth clone
        spawnPosition.z += 4.75f;
        GameObject clone6 = (GameObject) UnityEngine.Object.Instantiate(
          heroClass,
          new Vector3(.11f, -2.2f, spawnPosition.z),
          heroClass.transform.rotation);
        clone6.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
        clone6.tag = "animal";
        // seventh clone
        spawnPosition.z += 4.75f;
        GameObject clone7 = (GameObject) UnityEngine.Object.Instantiate(
          heroClass,
          new Vector3(.11f, -2.2f, spawnPosition.z),
          heroClass.transform.rotation);
        clone7.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
        clone7.tag = "animal";
    }

    /// <summary>
    /// Sets foeClass from foeVal and never changes foeVal itself.
    /// </summary>
    public virtual void SelectFoe()
    {
        print("why?");
        print(PlayerPrefs.GetInt("champ"));
        switch (foeVal)
        {
            case 0:
                foeClass = Champ1;
                break;
            case 1:
                foeClass = Champ1;
                break;
            case 2:
                foeClass = Champ2;
                break;
            case 3:
                foeClass = Champ3;
                break;
            case 4:
                foeClass = Champ4;
                break;
            case 5:
                foeClass = Champ5;
                break;
            case 6:
                foeClass = Champ6;
                break;
            case 7:
                foeClass = Champ7;
                break;
            case 8:
                foeClass = Champ8;
                break;
            case 9:
                foeClass = Champ9;
                break;
            case 10:
                foeClass = Champ10;
                break;
            case 11:
                foeClass = Champ11;
                break;
            case 12:
                foeClass = Champ12;
                break;
            case 13:
                foeClass = Champ13;
                break;
            case 14:
                foeClass = Champ14;
                break;
            case 15:
                foeClass = Champ15;
                break;
            case 16:
                foeClass = Champ16;
                break;
            case 17:
                foeClass = Champ17;
                break;
            case 18:
                foeClass = Champ18;
                break;
        }
    }

    /// <summary>
    /// Maps unlockLogic.champVal to heroClass. A value of 0 is treated as 1 and written back to
    /// champVal, so later readers see 1. Values outside 0–18 leave heroClass unchanged.
    /// </summary>
    public virtual void SelectHero()
    {
        print("why?");
        print(PlayerPrefs.GetInt("champ"));
            switch (unlockLogic.champVal) {
                case 0:
                    unlockLogic.champVal = 1;
                    heroClass = Champ1;
                    break;
                case 1:
                    heroClass = Champ1;
                    break;
                case 2:
                    heroClass = Champ2;
                    break;
                case 3:
                    heroClass = Champ3;
                    break;
                case 4:
                    heroClass = Champ4;
                    break;
                case 5:
                    heroClass = Champ5;
                    break;
                case 6:
                    heroClass = Champ6;
                    break;
                case 7:
                    heroClass = Champ7;
                    break;
                case 8:
                    heroClass = Champ8;
                    break;
                case 9:
                    heroClass = Champ9;
                    break;
                case 10:
                    heroClass = Champ10;
                    break;
                case 11:
                    heroClass = Champ11;
                    break;
                case 12:
                    heroClass = Champ12;
                    break;
                case 13:
                    heroClass = Champ13;
                    break;
                case 14:
                    heroClass = Champ14;
                    break;
                case 15:
                    heroClass = Champ15;
                    break;
                case 16:
                    heroClass = Champ16;
                    break;
                case 17:
                    heroClass = Champ17;
                    break;
                case 18:
                    heroClass = Champ18;
                    break;
            }
    }

    /// <summary>
    /// Draws random champion numbers until maxSpawners passes 6. A drawn champion is placed only if
    /// it is still off the track (local x below 0) and tagged animal. Starting from maxSpawners 0,
    /// this places seven champions, and a draw that hits a placed or untagged champion simply draws
    /// again.
    /// </summary>
    public virtual void SpawnChamps()
    {
        spawnPosition = new Vector3(.11f, -1, 2);
        while (maxSpawners <= 6)
        {
            // Float Range can return up to 18.99, so the floor is an integer from 1 to 18, one per
            // Champ field.
            var ch = Mathf.FloorToInt(UnityEngine.Random.Range(1f, 18.99f));
            print(ch);
            switch (ch)
            {
                case (1):
                    if (Champ1.transform.localPosition.x < 0 && 
                        Champ1.tag == "animal")
                    {
                        selectedChamp = Champ1;
                        Spawn();                  
                    }
                    break;
                case (2):
                    if (Champ2.transform.localPosition.x < 0 &&
                        Champ2.tag == "animal") {
                        selectedChamp = Champ2;
                        Spawn();                  
                    }
                    break;
                case (3):
                    if (Champ3.transform.localPosition.x < 0 &&
                        Champ3.tag == "animal") {
                        selectedChamp = Champ3;
                        Spawn();                  
                    }
                    break;
                case (4):
                    if (Champ4.transform.localPosition.x < 0 &&
                        Champ4.tag == "animal") {
                        selectedChamp = Champ4;
                        Spawn();                  
                    }
                    break;
                case (5):
                    if (Champ5.transform.localPosition.x < 0 &&
                        Champ5.tag == "animal") {
                        selectedChamp = Champ5;
                        Spawn();                  
                    }
                    break;
                case (6):
                    if (Champ6.transform.localPosition.x < 0 &&
                        Champ6.tag == "animal") {
                        selectedChamp = Champ6;
                        Spawn();                  
                    }
                    break;
                case (7):
                    if (Champ7.transform.localPosition.x < 0 &&
                        Champ7.tag == "animal") {
                        selectedChamp = Champ7;
                        Spawn();                  
                    }
                    break;
                case (8):
                    if (Champ8.transform.localPosition.x < 0 &&
                        Champ8.tag == "animal") {
                        selectedChamp = Champ8;
                        Spawn();                  
                    }
                    break;
                case (9):
                    if (Champ9.transform.localPosition.x < 0 &&
                        Champ9.tag == "animal") {
                        selectedChamp = Champ9;
                        Spawn();                  
                    }
                    break;
                case (10):
                    if (Champ10.transform.localPosition.x < 0 &&
                        Champ10.tag == "animal") {
                        selectedChamp = Champ10;
                        Spawn();                  
                    }
                    break;
                case (11):
                    if (Champ11.transform.localPosition.x < 0 &&
                        Champ11.tag == "animal") {
                        selectedChamp = Champ11;
                        Spawn();                  
                    }
                    break;
                case (12):
                    if (Champ12.transform.localPosition.x < 0 &&
                        Champ12.tag == "animal") {
                        selectedChamp = Champ12;
                        Spawn();                  
                    }
                    break;
                case (13):
                    if (Champ13.transform.localPosition.x < 0 &&
                        Champ13.tag == "animal") {
                        selectedChamp = Champ13;
                        Spawn();                  
                    }
                    break;
                case (14):
                    if (Champ14.transform.localPosition.x < 0 &&
                        Champ14.tag == "animal") {
                        selectedChamp = Champ14;
                        Spawn();                  
                    }
                    break;
                case (15):
                    if (Champ15.transform.localPosition.x < 0 &&
                        Champ15.tag == "animal") {
                        selectedChamp = Champ15;
                        Spawn();                  
                    }
                    break;
                case (16):
                    if (Champ16.transform.localPosition.x < 0 &&
                        Champ16.tag == "animal") {
                        selectedChamp = Champ16;
                        Spawn();                  
                    }
                    break;
                case (17):
                    if (Champ17.transform.localPosition.x < 0 &&
                        Champ17.tag == "animal") {
                        selectedChamp = Champ17;
                        Spawn();                  
                    }
                    break;
                case (18):
                    if (Champ18.transform.localPosition.x < 0 &&
                        Champ18.tag == "animal") {
                        selectedChamp = Champ18;
                        Spawn();                  
                    }
                    break;
            }
        }
    }
}
