/*
 * Runs the single-player races built by RaceScene: the countdown, tapping to run, the finish line,
 * the results board with its coin rewards, and the level the continue button picks next. Finish
 * order is whatever order the test calls Engine.Trigger on the line with each runner's collider.
 * Clones finds spawned copies of a champion by its prefab name.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scenes;

// Part 002: the class and animal races, the finish line, the results board and the next race.
public class RaceTests : GameTest
{
    /// <summary>
    /// Instantiated copies are named after their prefab with "(Clone)" added, so this returns every
    /// spawned copy of one champion.
    /// </summary>
    static GameObject[] Clones(string name) => GameObject.scene.Where(g => g.name == name + "(Clone)").ToArray();

    [Fact]
    public void ClassRaceCountsDownThenEachTapBoostsTheHeroWhoSlowsToIdle()
    {
        Player(1, 8);
        var race = RaceScene("ClassRace50M", 1000);
        Engine.Frame(2);
        // Champion 1 is the hero, and seven more copies of it are tagged animal as rivals; the
        // help panel hides after three seconds and the race starts after seven.
        Assert.Same(race.champs[0], race.hero.HERO);
        Assert.Equal(7, Clones("Champ1").Count(c => c.tag == "animal"));
        Assert.True(race.logic.helpGUI.activeSelf);
        Seconds(3);
        Assert.False(race.logic.helpGUI.activeSelf);
        Assert.False(RaceLogic.race);
        Seconds(4);
        Assert.True(RaceLogic.race);

        // One tap carries the hero 25 to 40 units within a second, with run playing and the camera
        // parented to the hero; a second tap raises stepSpeed, and ten idle seconds bring it to 0
        // and switch to idle.
        Tap(race.runHero);
        Seconds(1);
        var runner = race.hero.HERO;
        Assert.InRange(runner.transform.position.x, 25, 40);
        Assert.True(runner.GetComponent<Animation>().IsPlaying("run"));
        Assert.True(race.hero.cam.transform.IsChildOf(runner.transform));
        Assert.Equal(hero.stepSpeed.ToString("F1"), Text(race.hero.guiSpeed));
        Assert.Equal(RaceLogic.gameTime.ToString("F2"), race.clock.text);
        var speed = hero.stepSpeed;
        Tap(race.runHero);
        Assert.True(hero.stepSpeed > speed);
        Seconds(10);
        Assert.Equal(0, hero.stepSpeed);
        Assert.True(runner.GetComponent<Animation>().IsPlaying("idle"));
    }

    [Fact]
    public void AnimalRacePutsSevenRandomChampionsInTheLanesAndCountsDown()
    {
        Player(1, 8);
        var race = RaceScene("animalRace", 1000);
        Engine.Frame(2);
        // The seven rivals past x = 0 sit in lanes 1.75 apart, from z = 3.75 up to 14.25.
        var lanes = race.champs.Where(c => c.tag == "animal" && c.transform.localPosition.x > 0).ToArray();
        Assert.Equal(new[] { 3.75f, 5.5f, 7.25f, 9, 10.75f, 12.5f, 14.25f },
            lanes.Select(c => c.transform.localPosition.z).OrderBy(z => z));
        Assert.True(adsInit.showInter);
        Seconds(7);
        Assert.True(RaceLogic.race);
    }

    [Fact]
    public void HeroBehindAnotherAnimalGetsItsRowCoinsByPlaceAndTheNextRace()
    {
        Player(5, 43);
        PlayerPrefs.SetInt("Coins", 500);
        var race = RaceScene("ClassRace", 1000);
        Seconds(8);
        Assert.False(race.logic.helpGUI.activeSelf);
        var other = Clones("Champ5")[0];
        // A copy of champion 5 crosses the line a frame before the hero, so the hero finishes
        // second.
        Engine.Trigger(race.line.gameObject, other.GetComponent<Collider>());
        Engine.Frame();
        Engine.Trigger(race.line.gameObject, race.hero.HERO.GetComponent<Collider>());
        Engine.Frame(2);
        // The rival's clone name fills row one and the hero fills row two; second place earns
        // 2500, and 500 + 2500 = 3000 coins are shown.
        Assert.Equal("Champ5(Clone)", Text(race.board.name1));
        Assert.Equal("Ann", Text(race.board.name2));
        Assert.Equal("Champ5", Text(race.board.current2));
        Assert.Equal(scoreBoard.finishTimeHero, Text(race.board.time2));
        Assert.Equal(2, race.board.currentPos);
        Assert.Equal("2500", race.earned.text);
        Assert.Equal("3000", race.coins.text);
        Assert.Equal(0.74f, race.board.heroMark.transform.position.y, 3);
        Assert.True(race.board.BG.GetComponent<GUITexture>().enabled);
        Assert.False(race.board.winnerBoard.activeSelf);
        // The interstitial panel shows after 1.5 seconds, and animalRace loads after five seconds
        // in all.
        Seconds(1.5f);
        Assert.True(race.board.showInterstitial.activeSelf);
        Seconds(3.5f);
        Assert.Equal("animalRace", Application.loadedLevelName);
    }

    [Fact]
    public void WinnerGetsTheWinnerBoardWithTheTimeAndAnInterstitialIsAsked()
    {
        Player(5, 43);
        var race = RaceScene("ClassRace", 1000);
        // With raceLevel 2, first place earns 1250, the winner board shows the finish time, and
        // the score is reported once to the board ID.
        race.board.raceLevel = 2;
        Add<socialScore>("socialScore").leaderboardID = "board";
        Seconds(8);
        Engine.Trigger(race.line.gameObject, race.hero.HERO.GetComponent<Collider>());
        Engine.Frame(2);
        Assert.Equal(1, race.board.currentPos);
        Assert.Equal("1250", race.earned.text);
        Assert.True(race.board.winnerBoard.activeSelf);
        Assert.Equal(scoreBoard.finishTimeHero, race.board.winnerBoard.GetComponent<UnityEngine.UI.Text>().text);
        Assert.True(adsInit.showInter);
        Assert.Equal($"ReportScore {socialScore.score} board", Social.asked.Single());
        Assert.False(scoreBoard.finishTimeMarked);
    }

    [Theory]
    [InlineData("ClassRace", "animalRace")]
    [InlineData("animalRace", "ClassRace")]
    [InlineData("ClassRace50M", "ClassRace50M")]
    [InlineData("multiplayer", "multiplayer")]
    public void ContinueLoadsTheNextRace(string level, string next)
    {
        // ClassRace and animalRace alternate with each other, while ClassRace50M and multiplayer
        // each reload themselves.
        RaceScene(level, 1000);
        Add<buttonContinue>("continue").nextRace();
        Engine.Frame();
        Assert.Equal(next, Application.loadedLevelName);
    }
}
