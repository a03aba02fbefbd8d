/*
 * Drives the menu scenes through the GameTest engine helpers: each test builds a menu with
 * MainMenu, Add or Button, advances frames or seconds, taps buttons, and then checks PlayerPrefs,
 * the static unlockLogic arrays and the visible texts. Most tests first run Engine.Frame(2) so
 * that the menu's start-up has written its values before the test sets coins or taps anything.
 * Tests stage a case by writing PlayerPrefs and static fields such as unlockLogic, coins and
 * RaceLogic directly. Level index 1 is the one every menu return in these tests expects.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scenes;

// Part 002: loading screen, first run, name, champions, unlock, upgrade and starting a race.
public class MenuTests : GameTest
{
    [Fact]
    public void LoadingScreenResetsTheRunFlagsAndLoadsFiveSecondsLater()
    {
        // All five flags are set to 1 first, so reading 0 afterwards proves the loading screen
        // cleared each one.
        var keys = new[] { "checkedForRace", "HoldState", "Rematch", "Resuming", "firstLoad" };
        foreach (var key in keys) PlayerPrefs.SetInt(key, 1);
        Add<GameLoadScreen>("GameLoadScreen");
        // At 4.9 seconds the flags are already cleared but no level is loading; the extra 0.2
        // seconds crosses the five-second mark.
        Seconds(4.9f);
        Assert.All(keys, key => Assert.Equal(0, PlayerPrefs.GetInt(key)));
        Assert.False(Application.isLoadingLevel);
        Seconds(0.2f);
        Assert.Equal("AnimalRaceLoading", Application.loadedLevelName);
        // The Play button's StartGame loads level index 1, the same index the main-menu button
        // loads below.
        Add<UI_Button>("Play").StartGame();
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void NewPlayerGetsTheDefaultsAndAReturningPlayerGetsHisBack()
    {
        var menu = MainMenu();
        // With no saved prefs, two frames let the menu write champion 1, the initialized flag,
        // champion 1 unlocked and the speed and price tables.
        Engine.Frame(2);
        Assert.Equal(1, PlayerPrefs.GetInt("champ"));
        Assert.Equal(1, PlayerPrefs.GetInt("initialized"));
        Assert.Equal(1, PlayerPrefs.GetInt("heroUnlocked1"));
        // Range(2, 17) yields champions 2 through 18, and every one of them must start locked.
        Assert.All(Enumerable.Range(2, 17), i => Assert.Equal(0, PlayerPrefs.GetInt("heroUnlocked" + i)));
        Assert.Equal(112, PlayerPrefs.GetInt("avgSpeed18"));
        Assert.Equal(1000000, unlockLogic.animalPrice[18]);
        Assert.True(menu.name.gameObject.activeSelf);

        // Stages a returning player with a saved name and champion 5 at level 3, and zeroes that
        // champion's price so the reload has to rebuild it.
        PlayerPrefs.SetString("heroName", "Ann");
        PlayerPrefs.SetInt("champ", 5);
        PlayerPrefs.SetInt("heroUnlocked5", 3);
        unlockLogic.animalPrice[5] = 0;
        Application.LoadLevel(1);
        menu = MainMenu();
        Engine.Frame(2);
        Assert.Equal(5, unlockLogic.champVal);
        Assert.Equal(3, unlockLogic.heroUnlocked[5]);
        // The price comes back as 1000 rather than the 0 written above, so the menu refills the
        // price table on start instead of keeping the static array's contents.
        Assert.Equal(1000, unlockLogic.animalPrice[5]);
        Assert.Equal("Rhino", menu.animal.text);
        // Because a name is saved, the name field stays hidden.
        Assert.False(menu.name.gameObject.activeSelf);
    }

    [Fact]
    public void InitSettingsSetsCoinsClearsTheBonusAndReinitialises()
    {
        MainMenu();
        // The initSettings button is made before the start-up frames; the test then fills in state
        // that the reset should clear.
        var init = Button(GUIButton.buttons.initSettings);
        Engine.Frame(2);
        PlayerPrefs.SetInt("dailyBonus", 1);
        PlayerPrefs.SetInt("date", 20260101);
        PlayerPrefs.SetInt("heroUnlocked3", 1);
        // The first tap grants 100000000 coins and zeroes the bonus, the date and the unlock; a
        // second tap leaves the coins at 0.
        Tap(init);
        Assert.Equal(100000000, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(0, PlayerPrefs.GetInt("dailyBonus"));
        Assert.Equal(0, PlayerPrefs.GetInt("date"));
        Assert.Equal(0, PlayerPrefs.GetInt("heroUnlocked3"));
        Tap(init);
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));

        // The next start after a reset asks for the name again, though one was typed since.
        Application.LoadLevel(1);
        PlayerPrefs.SetString("heroName", "Ann");
        var menu = MainMenu();
        Engine.Frame(3);
        Assert.True(menu.name.gameObject.activeSelf);
    }

    [Fact]
    public void TypedNameIsSavedDoneClosesTheFieldAndTheWinnerBoardShowsIt()
    {
        var menu = MainMenu();
        Engine.Frame(2);
        // Setting GUI.typedText feeds "Ann" to the name field; after two frames it is saved to
        // heroName while the field is still open.
        GUI.typedText = "Ann";
        Engine.Frame(2);
        Assert.Equal("Ann", PlayerPrefs.GetString("heroName"));
        Assert.True(menu.name.gameObject.activeSelf);
        // Only the Done tap hides the field.
        Tap(menu.done);
        Assert.False(menu.name.gameObject.activeSelf);
        // WinnerName fills its Text from the saved name one frame after it is added.
        var winner = Add<WinnerName>("WinnerName", typeof(UnityEngine.UI.Text));
        Engine.Frame();
        Assert.Equal("Ann", winner.GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void BrowsingShowsEachChampionItsLockAndItsPrices()
    {
        var menu = MainMenu();
        var ui = Add<buttonsUI>("buttonsUI");
        var daily = Add<dailyBonus>("dailyBonus", typeof(UnityEngine.UI.Text));
        Engine.Frame(2);
        // One tap moves from champion 1 to champion 2, which is locked: the lock label, the price
        // 100, the black-and-white coin icon and the locked texture all show it, with the daily
        // bonus at 50 and the upgrade cost at 10.
        Tap(menu.nextChamp);
        Assert.Equal(2, PlayerPrefs.GetInt("champ"));
        Assert.Equal("Rooster", menu.animal.text);
        Assert.Equal(" Unlock", Text(menu.locker.LockState));
        Assert.Equal("100", Text(menu.locker.cost));
        Assert.Equal("coin_thumbs__BW", menu.locker.costIcon.GetComponent<GUITexture>().texture.name);
        Assert.Equal("locked", menu.locker.GetComponent<GUITexture>().texture.name);
        Assert.Equal("50", daily.GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("10", menu.upgradeCost.text);

        // The nextChamp flag is cleared before the buttonsUI methods are called directly: next
        // reaches champion 3 at a price of 200, and prev returns to champion 2.
        GUIButton.nextChamp = false;
        ui.buttonNextChamp();
        Engine.Frame();
        Assert.Equal("Wild Boar", menu.animal.text);
        Assert.Equal("200", Text(menu.locker.cost));
        ui.buttonPrevChamp();
        Engine.Frame();
        Assert.Equal(2, PlayerPrefs.GetInt("champ"));
        Assert.Equal("Rooster", menu.animal.text);
    }

    [Fact]
    public void StageSlidesOneChampionATapAndWrapsBetweenTheEnds()
    {
        var menu = MainMenu();
        // Eighteen empty objects are handed to gameLogic as the champions; after start-up each
        // sits 16 units further along x, so the 18th is at 16 * 17 = 272.
        var champs = Enumerable.Range(1, 18).Select(i => new GameObject("Champ" + i)).ToArray();
        var layout = Add<gameLogic>("gameLogic");
        Champions(layout, champs);
        layout.mainCam = new GameObject("camera");
        var all = Add<allChampions>("allChampions");
        all.AnimalStage = new GameObject("AnimalStage");
        Engine.Frame(2);
        Assert.Equal(16 * 17, champs[17].transform.localPosition.x);

        // Each tap slides AnimalStage 16 units the other way within a second, so next from
        // champion 1 puts it at -16.
        Tap(menu.nextChamp);
        Seconds(1);
        Assert.Equal(-16, all.AnimalStage.transform.position.x);
        // Two prev taps go from 2 to 1 and then wrap to 18, leaving the stage at -272; next from
        // 18 wraps to 1 and puts the stage back at 0.
        Tap(menu.prevChamp);
        Tap(menu.prevChamp);
        Seconds(1);
        Assert.Equal(18, unlockLogic.champVal);
        Assert.Equal(-16 * 17, all.AnimalStage.transform.position.x);
        Tap(menu.nextChamp);
        Seconds(1);
        Assert.Equal(1, unlockLogic.champVal);
        Assert.Equal(0, all.AnimalStage.transform.position.x);
        Assert.Equal("Hippopotamus", menu.animal.text);
    }

    [Fact]
    public void UnlockPaysSavesAndPlaysTheUnlockSound()
    {
        var menu = MainMenu();
        // The clip is set before start-up so that the unlock can play it through the locker's
        // AudioSource.
        menu.locker.unlockSound = new AudioClip();
        Engine.Frame(2);
        Tap(menu.nextChamp);
        // Champion 2 costs 100, so 150 coins leave 50 once it is unlocked and saved.
        coins.amount = 150;
        Tap(menu.unlock);
        Assert.Equal(50, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("heroUnlocked2"));
        Assert.Equal("Unlocked!", Text(menu.locker.LockState));
        Assert.False(menu.locker.cost.activeSelf);
        Assert.Same(menu.locker.unlockSound, menu.locker.GetComponent<AudioSource>().lastOneShot);
    }

    [Fact]
    public void UnlockWithTooFewCoinsShowsTheMessageForASecondAndAHalf()
    {
        var menu = MainMenu();
        Engine.Frame(2);
        Tap(menu.nextChamp);
        // 99 is one coin short of the 100 price: nothing is paid or unlocked, the coin text stays
        // at 99, and the message hides after 1.5 seconds.
        coins.amount = 99;
        Tap(menu.unlock);
        Assert.True(menu.locker.lockMessege.activeSelf);
        Assert.Equal(0, unlockLogic.heroUnlocked[2]);
        Assert.Equal("99", menu.coins.text);
        Seconds(1.5f);
        Assert.False(menu.locker.lockMessege.activeSelf);
    }

    [Fact]
    public void UpgradePaysRaisesTheLevelAndTheHeroSpeed()
    {
        var menu = MainMenu();
        Engine.Frame(2);
        // At level 1 champion 1's upgrade costs 20 and heroSpeed is 8; one upgrade leaves 100 - 20
        // = 80 coins, raises the level and the speed by one, and shows 40 as the next cost.
        coins.amount = 100;
        Engine.Frame();
        Assert.Equal("20", menu.upgradeCost.text);
        Assert.Equal(8, animalSpeed.heroSpeed);
        Tap(menu.upgrade);
        Assert.Equal(80, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(2, PlayerPrefs.GetInt("heroUnlocked1"));
        Assert.Equal(9, animalSpeed.heroSpeed);
        Assert.Equal("40", menu.upgradeCost.text);
        Assert.True(menu.coins.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void UpgradeNeedsTheCostAndAnUnlockedChampion()
    {
        var menu = MainMenu();
        Engine.Frame(2);
        // 19 coins is one below the cost of 20, so champion 1 stays at level 1; champion 2 is
        // locked, so even 1000 coins buy no upgrade and the coin text does not change.
        coins.amount = 19;
        Tap(menu.upgrade);
        Assert.Equal(1, unlockLogic.heroUnlocked[1]);
        Tap(menu.nextChamp);
        coins.amount = 1000;
        Tap(menu.upgrade);
        Assert.Equal(0, unlockLogic.heroUnlocked[2]);
        Assert.Equal("1000", menu.coins.text);
    }

    [Fact]
    public void StartRaceLoadsTheRaceForAnUnlockedChampionOnly()
    {
        var menu = MainMenu();
        var ui = Add<buttonsUI>("buttonsUI");
        ui.messageGUI = Scenes.Text("message").gameObject;
        ui.buttonMulti = new GameObject("buttonMulti", typeof(Animation));
        Engine.Frame(2);
        Tap(menu.nextChamp);
        // Champion 2 is locked, so both buttonStart and the startRace tap refuse it and no level
        // loads.
        ui.buttonStart();
        Assert.Equal("Need To Unlock First!", Text(ui.messageGUI));
        Tap(menu.startRace);
        Assert.False(Application.isLoadingLevel);

        // With HoldState at 1 a solo start is refused, the multiplayer button animates, and the
        // message hides after 1.5 seconds.
        PlayerPrefs.SetInt("HoldState", 1);
        ui.buttonStart();
        Assert.Equal("You can't solo while multiplayer!", Text(ui.messageGUI));
        Assert.True(ui.buttonMulti.GetComponent<Animation>().isPlaying);
        Seconds(1.5f);
        Assert.False(ui.messageGUI.activeSelf);

        PlayerPrefs.SetInt("HoldState", 0);
        unlockLogic.heroUnlocked[2] = 1;
        // Once unlocked, champion 2 starts level 3 and champion 3 starts level 2, matching the
        // classRace rows of the theory below.
        Tap(menu.startRace);
        Assert.Equal(3, Application.loadedLevel);
        unlockLogic.champVal = 3;
        unlockLogic.heroUnlocked[3] = 1;
        ui.buttonStart();
        Assert.Equal(2, Application.loadedLevel);
    }

    [Theory]
    [InlineData(GUIButton.buttons.classRace, 3, 2)]
    [InlineData(GUIButton.buttons.classRace, 2, 3)]
    [InlineData(GUIButton.buttons.animalRace, 1, 4)]
    [InlineData(GUIButton.buttons.mainMenu, 1, 1)]
    public void RaceButtonsLoadTheirLevels(GUIButton.buttons kind, int champ, int level)
    {
        // Each row pairs a button and a saved champion with the level index it should load; every
        // button also clears RaceLogic.race.
        PlayerPrefs.SetInt("champ", champ);
        Touch();
        RaceLogic.race = true;
        Tap(Button(kind));
        Assert.Equal(level, Application.loadedLevel);
        Assert.False(RaceLogic.race);
    }
}
