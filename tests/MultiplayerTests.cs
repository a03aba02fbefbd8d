/*
 * Plays two-player races through the GPGMultiplayer classes. Messages the local game sends are
 * collected in GPGMultiplayer.sent and read through Sent, while Receive feeds the other player's
 * messages in through GPGMultiplayerManager.messageReceived. Multiplayer builds the race scene
 * along with the manager and the menu events object, and Connect adds the room handshake so that a
 * test starts from a matched pair. The exchanged randomHostInt numbers decide which side hosts.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;
using static Scenes;

// Part 001: two-player races through the Prime31 stand-in; the test plays the other player's messages.
public class MultiplayerTests : GameTest
{
    /// <summary>
    /// Builds the multiplayer race scene, wires the manager's three log texts and adds the events
    /// object that menu-side messages need.
    /// </summary>
    static Race Multiplayer()
    {
        var race = RaceScene("multiplayer", 1000);
        var manager = Add<multiplayerManager>("multiplayerManager");
        (manager.multiLog, manager.multiLogSent, manager.multiLogRecived) = (Scenes.Text("log"), Scenes.Text("sent"), Scenes.Text("received"));
        Events();
        return race;
    }

    static mainScreenMultiplayerEvents Events()
    {
        // The message text and an animated multiplayer button are attached because the events
        // object writes to the first and plays the second.
        var events = Add<mainScreenMultiplayerEvents>("mainScreenMultiplayerEvents");
        events.messageGUI = Scenes.Text("message").gameObject;
        events.buttonMultiplayer = new GameObject("buttonMultiplayer", typeof(Animation));
        return events;
    }

    static void Receive(params string[] messages)
    {
        // Each message is delivered in order, one call at a time, and the two frames that follow
        // let the game act on them before the test checks anything.
        foreach (var message in messages) GPGMultiplayerManager.messageReceived(message);
        Engine.Frame(2);
    }

    static string[] Sent => GPGMultiplayer.sent.ToArray();

    // Both players connect; the other sends its number, champion, speed and name.
    static Race Connect(string foeNumber)
    {
        // The local player is champion 1 at speed 8, which is why the handshake sends champVal 1
        // and champSpeed 8.
        Player(1, 8);
        var race = Multiplayer();
        Engine.Frame(2);
        GPGMultiplayerManager.roomConnected();
        // The foe's number decides who hosts: 0 makes the local player the host, while 100000000
        // makes it the guest.
        Receive("randomHostInt", foeNumber);
        Receive("hostSelected");
        Receive("champVal", "2", "champSpeed", "15", "foeName", "Bob");
        return race;
    }

    [Fact]
    public void HostRacesTheFoeAndTheFasterTimeWins()
    {
        var race = Connect("0");
        // Sent[1] is the local random number, whatever value it took; the host then announces
        // itself, sends its champion, speed and name, and finally StartRace.
        Assert.Equal(new[] { "randomHostInt", Sent[1], "hostSelected", "champVal", "1", "champSpeed", "8", "foeName", "Ann", "StartRace" }, Sent);
        Assert.True(RaceLogic.isHost);
        var foe = GameObject.FindGameObjectWithTag("foe");
        // The foe is spawned from champion 2's prefab and is given the received speed of 15.
        Assert.Equal("Champ2(Clone)", foe.name);
        Assert.Equal(15, hero.savedStepSpeedFoe);
        Seconds(7);
        Assert.True(RaceLogic.race);

        // A local tap goes out as Click, and a received Click moves the foe forward.
        Tap(race.runHero);
        Assert.Equal("Click", Sent.Last());
        Receive("Click");
        Assert.True(foe.transform.position.x > 0.11f);
        Engine.Trigger(race.line.gameObject, race.hero.HERO.GetComponent<Collider>());
        Engine.Frame();
        // Crossing the line sends finishTime with the hero's time. The foe's 99.50 is slower, so
        // the local player places first, earns 1000 and sees the winner board, and level 5 loads
        // seven seconds later.
        Assert.Equal(new[] { "finishTime", scoreBoard.finishTimeHero }, Sent.TakeLast(2));
        Receive("finishTime", "99.50");
        Assert.Equal(1, race.board.currentPos);
        Assert.Equal("Ann", Text(race.board.name1));
        Assert.Equal("1000", race.earned.text);
        Assert.True(race.board.winnerBoard.activeSelf);
        Seconds(7);
        Assert.Equal(5, Application.loadedLevel);
    }

    [Fact]
    public void TheHigherNumberHostsAndTheFasterFoeIsRankedFirst()
    {
        // As the guest, no StartRace is sent, and the race has not begun after eight seconds; it
        // starts seven seconds after the host's StartRace arrives.
        var race = Connect("100000000");
        Assert.False(RaceLogic.isHost);
        Assert.DoesNotContain("StartRace", Sent);
        Seconds(8);
        Assert.False(RaceLogic.race);
        Receive("StartRace");
        Seconds(7);
        Assert.True(RaceLogic.race);
        Seconds(1);
        Engine.Trigger(race.line.gameObject, race.hero.HERO.GetComponent<Collider>());
        // The foe's 0.50 beats the hero, so the hero ranks second and the foe's row shows Bob with
        // 500.
        Receive("finishTime", "0.50");
        Assert.Equal(2, race.board.currentPos);
        Assert.Equal("Bob", Text(race.board.name1));
        Assert.Equal("500", Text(race.board.time1));
        Assert.Equal("Ann", Text(race.board.name2));
    }

    [Fact]
    public void MainMenuHoldsTheRaceAndTheReturnIsAnnouncedUntilAnswered()
    {
        // Tapping the main-menu button during a session sends holdState, loads level 1 and saves
        // HoldState as 1.
        RaceLogic.multiplayerIsOn = true;
        Multiplayer();
        var menuButton = Button(GUIButton.buttons.mainMenu);
        Engine.Frame(2);
        Tap(menuButton);
        Assert.Equal("holdState", Sent.Last());
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, PlayerPrefs.GetInt("HoldState"));

        // In the menu the events object shows the foe as shopping until foeReturned arrives; it
        // then offers the return and animates the multiplayer button.
        var events = Events();
        Engine.Frame();
        Assert.Equal("Other player is Shopping", Text(events.messageGUI));
        Receive("foeReturned");
        Assert.Equal("Sprint Ready - Return to Game", Text(events.messageGUI));
        Assert.True(events.buttonMultiplayer.GetComponent<Animation>().isPlaying);

        // Reopening the race resends foeReturned, twice within 4.1 seconds, until the foe answers;
        // the answer brings one more foeReturned and a new randomHostInt, and HoldState drops back
        // to 0.
        Multiplayer();
        GPGMultiplayer.sent.Clear();
        Seconds(4.1f);
        Assert.Equal(new[] { "foeReturned", "foeReturned" }, Sent);
        Receive("foeReturned");
        Assert.Equal(new[] { "foeReturned", "randomHostInt" }, Sent.Skip(2).Take(2));
        Assert.Equal(0, PlayerPrefs.GetInt("HoldState"));

        // A holdState from the foe in mid-race ends the race, returns to level 1 and saves
        // HoldState.
        RaceLogic.race = true;
        Receive("holdState");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, PlayerPrefs.GetInt("HoldState"));
        Assert.False(RaceLogic.race);
    }

    [Fact]
    public void MultiplayerButtonsNeedAnUnlockedChampionAndOpenInvites()
    {
        var menu = MainMenu();
        var ui = Add<buttonsUI>("buttonsUI");
        ui.messageGUI = Scenes.Text("message").gameObject;
        var multiplayer = Button(GUIButton.buttons.multiplayer);
        Engine.Frame(2);
        Tap(menu.nextChamp);
        // With champion 2 locked, both the buttonsUI method and the multiplayer button refuse;
        // once it is unlocked, level 5 loads and the screen is kept awake.
        ui.buttonMultiplayer();
        Tap(multiplayer);
        Assert.Equal("Need To Unlock First!", Text(ui.messageGUI));
        Assert.False(Application.isLoadingLevel);
        unlockLogic.heroUnlocked[2] = 1;
        ui.buttonMultiplayer();
        Assert.Equal(5, Application.loadedLevel);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);

        Multiplayer();
        // The invite and check-invitations buttons open the player selector and the invitation
        // inbox.
        Tap(Button(GUIButton.buttons.multiplayerInvite));
        Tap(Button(GUIButton.buttons.multiplayerCheckInv));
        Assert.True(GPGMultiplayer.playerSelectorShown);
        Assert.True(GPGMultiplayer.invitationInboxShown);
        Application.LoadLevel(1);
        // Here the unlock is saved in prefs rather than in the static array, and the reloaded menu
        // honours it.
        PlayerPrefs.SetInt("heroUnlocked2", 1);
        MainMenu();
        Tap(Button(GUIButton.buttons.multiplayer));
        Assert.Equal(5, Application.loadedLevel);
    }

    [Fact]
    public void LeavingTheRoomOrADisconnectResetsMultiplayerAndLoadsTheMenu()
    {
        RaceLogic.multiplayerIsOn = true;
        PlayerPrefs.SetInt("HoldState", 1);
        Multiplayer();
        // Leaving the room turns multiplayer off, clears HoldState and returns to level 1.
        Tap(Button(GUIButton.buttons.leaveRoom));
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(RaceLogic.multiplayerIsOn);
        Assert.Equal(0, PlayerPrefs.GetInt("HoldState"));

        RaceLogic.multiplayerIsOn = true;
        Multiplayer();
        Engine.Frame();
        // The level is set to 5 directly so that the disconnect happens from inside level 5; it
        // still sends the game back to level 1 with multiplayer off.
        Application.loadedLevel = 5;
        GPGMultiplayerManager.disconnected();
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(RaceLogic.multiplayerIsOn);
    }
}
