// Plays Unity's part: builds the scenes' objects with the game's classes and the fields that the editor would set,
// and clicks the buttons as a player would.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Builds a GameObject named name with T first and then the extra types, and returns its T;
    /// Add&lt;coins&gt;("coins", typeof(GUIText)) gives an object holding coins and a GUIText.
    /// </summary>
    public static T Add<T>(string name, params Type[] more) where T : Component =>
        new GameObject(name, more.Prepend(typeof(T)).ToArray()).GetComponent<T>();

    /// <summary>
    /// Each call makes a new GameObject holding only a GUIText, its text empty unless one is given.
    /// </summary>
    public static GUIText Text(string name, string text = "")
    {
        var t = Add<GUIText>(name);
        t.text = text;
        return t;
    }

    // As the editor sets a field in the inspector.
    public static void Set(object script, string field, object value) => script.GetType().GetField(field).SetValue(script, value);

    /// <summary>
    /// Fills the public fields Champ1 to Champ18 from champs[0] to champs[17]; champs needs 18
    /// entries, and a script lacking one of those fields makes GetField return null and SetValue
    /// throw.
    /// </summary>
    public static void Champions(object script, GameObject[] champs)
    {
        for (int i = 0; i < 18; i++) Set(script, "Champ" + (i + 1), champs[i]);
    }

    /// <summary>
    /// The object is named after the kind, and each kind sits in its own 40 by 40 square at x = 50
    /// times its enum value, y = 400, so no two buttons overlap; value 3 gives x from 150 to 190.
    /// </summary>
    public static GUIButton Button(GUIButton.buttons kind)
    {
        var b = Add<GUIButton>(kind.ToString(), typeof(GUITexture));
        b.button = kind;
        b.GetComponent<GUITexture>().pixelInset = new Rect(50 * (int)kind, 400, 40, 40);
        return b;
    }

    // A click: the mouse goes down on the button for two frames, then up.
    public static void Tap(GUIButton b)
    {
        // Aims 20 pixels into the inset, at its centre: a button at x 150 is hit at (170, 420).
        var inset = b.GetComponent<GUITexture>().pixelInset;
        Input.mousePosition = new Vector3(inset.x + 20, inset.y + 20);
        Input.mouseHeld = true;
        Engine.Frame(2);
        Input.mouseHeld = false;
        Engine.Frame();
    }

    /// <summary>
    /// The frame count is seconds over deltaTime, rounded down, plus one, so even a span shorter
    /// than a frame runs one; 1 s at a deltaTime of 0.25 runs 5 frames.
    /// </summary>
    public static void Seconds(float seconds) => Engine.Frame((int)(seconds / Time.deltaTime) + 1);

    public static touchEvent Touch()
    {
        // Mouse input is turned on, and the sphere is a bare object.
        var touch = Add<touchEvent>("touchEvent");
        touch.mouseEnabled = true;
        touch.touchSphere = new GameObject("touchSphere");
        return touch;
    }

    /// <summary>
    /// Handles to the menu's objects, kept so the driver can tap buttons and read texts.
    /// </summary>
    public class Menu
    {
        public heroName name;
        public locker locker;
        public GUIText animal, coins, upgradeCost;
        public GUIButton done, nextChamp, prevChamp, unlock, upgrade, startRace;
    }

    // Level 1.
    public static Menu MainMenu()
    {
        // Cleared so that a later wait on isLoadingLevel ends only on a new request.
        Application.isLoadingLevel = false;
        var m = new Menu();
        Touch();
        m.name = Add<heroName>("Name");
        Add<unlockLogic>("unlockLogic").Name = m.name.gameObject;
        m.coins = Add<coins>("coins", typeof(GUIText), typeof(AudioSource)).GetComponent<GUIText>();
        Add<animalSpeed>("animalSpeed");
        m.locker = Add<locker>("locker", typeof(GUITexture), typeof(AudioSource));
        m.locker.LockState = Text("LockState").gameObject;
        // The lock message keeps its text but starts hidden, so the driver prints it only after a
        // script activates it.
        m.locker.lockMessege = Text("lockMessege", "Not enough coins!").gameObject;
        m.locker.lockMessege.SetActive(false);
        m.locker.cost = Text("cost").gameObject;
        m.locker.costIcon = new GameObject("costIcon", typeof(GUITexture));
        m.locker.playButton = new GameObject("playButton", typeof(GUITexture));
        m.locker.multiplayerButton = new GameObject("multiplayerButton", typeof(GUITexture));
        m.animal = Add<animalClass>("animalClass", typeof(GUIText)).GetComponent<GUIText>();
        m.upgradeCost = Add<upgradeCost>("upgradeCost", typeof(GUIText)).GetComponent<GUIText>();
        m.done = Button(GUIButton.buttons.done);
        m.nextChamp = Button(GUIButton.buttons.nextChamp);
        m.prevChamp = Button(GUIButton.buttons.prevChamp);
        m.unlock = Button(GUIButton.buttons.unlock);
        m.upgrade = Button(GUIButton.buttons.upgrade);
        m.startRace = Button(GUIButton.buttons.startRace);
        return m;
    }

    public class Race
    {
        public RaceLogic logic;
        public hero hero;
        public scoreBoard board;
        public finishLine line;
        public GameObject[] champs;
        public GUIText clock, earned, coins;
        public GUIButton runHero;
    }

    // Levels 2 to 5: the class race, the animal race or the multiplayer race, with its finish line at distance.
    public static Race RaceScene(string level, float distance)
    {
        // Marks loading as done and records the level name, as Application would after loading it.
        Application.isLoadingLevel = false;
        Application.loadedLevelName = level;
        var r = new Race();
        Touch();
        Add<animalSpeed>("animalSpeed");
        // Eighteen champions tagged animal, Champ1 to Champ18, stand at x = -1 to -18, behind the
        // origin, each with a child named heroCam.
        r.champs = Enumerable.Range(1, 18).Select(i =>
        {
            var champ = new GameObject("Champ" + i, typeof(Animation), typeof(Collider)) { tag = "animal" };
            champ.transform.localPosition = new Vector3(-i, 0, 0);
            new GameObject("heroCam").transform.parent = champ.transform;
            return champ;
        }).ToArray();
        r.logic = Add<RaceLogic>("RaceLogic", typeof(AudioSource));
        Champions(r.logic, r.champs);
        // Both ClassRace and ClassRace50M count as class races; animalRace and multiplayer each
        // set only their own flag.
        r.logic.classRace = level.StartsWith("ClassRace");
        r.logic.animalRace = level == "animalRace";
        r.logic.multiplayerRace = level == "multiplayer";
        r.clock = Text("clock");
        r.logic.timeWatchGUI = r.clock.gameObject;
        r.logic.helpGUI = new GameObject("help");
        r.logic.helpGUI.SetActive(false);
        r.logic.multiplayerMenu = new GameObject("multiplayerMenu");
        r.logic.homeButton = new GameObject("homeButton");
        r.hero = Add<hero>("hero");
        Champions(r.hero, r.champs);
        r.hero.cam = new GameObject("camera");
        r.hero.guiSpeed = Text("speed").gameObject;
        r.board = Add<scoreBoard>("scoreBoard", typeof(AudioSource));
        // Four columns of eight rows, pos1 to time8, make 32 texts; only the time column starts as
        // 0:00.
        foreach (var row in new[] { "pos", "name", "current", "time" })
            for (int i = 1; i <= 8; i++) Set(r.board, row + i, Text(row + i, row == "time" ? "0:00" : "").gameObject);
        r.board.BG = new GameObject("BG", typeof(GUITexture));
        r.board.heroMark = new GameObject("heroMark", typeof(GUITexture));
        r.board.records = new GameObject("records");
        r.board.recordsSpeed = new GameObject("recordsSpeed");
        r.board.raceInfo = Text("raceInfo").gameObject;
        r.board.showInterstitial = new GameObject("showInterstitial");
        r.board.winnerBoard = new GameObject("winnerBoard", typeof(WinnerScore), typeof(UnityEngine.UI.Text));
        r.board.raceLevel = 1;
        r.line = Add<finishLine>("finishLine", typeof(Collider));
        // The finish line stands at x = distance; Program passes 60, which puts it ahead of every
        // champion.
        r.line.transform.position = new Vector3(distance, 0, 0);
        r.coins = Add<coins>("coins", typeof(GUIText), typeof(AudioSource)).GetComponent<GUIText>();
        r.earned = Add<coinsEarned>("coinsEarned", typeof(GUIText)).GetComponent<GUIText>();
        r.runHero = Button(GUIButton.buttons.runHero);
        return r;
    }
}
