// Plays Unity's part for one run of the game: the loading scene, the main menu and the race it asks for.
// dotnet run --project example -- NAME
using System;
using UnityEngine;

// Without an argument the player is named Player.
var name = args.Length > 0 ? args[0] : "Player";

// Frames run until a script in the loading scene sets Application.isLoadingLevel, so the printed
// Time.time is how long the screen waited before asking for a level.
Scenes.Add<GameLoadScreen>("GameLoadScreen");
while (!Application.isLoadingLevel) Engine.Frame();
Console.WriteLine($"Loading screen: after {Time.time:F1} s asks for \"{Application.loadedLevelName}\"");
Scenes.Add<UI_Button>("Play").StartGame();
Console.WriteLine($"Start button: asks for level {Application.loadedLevel}");

var menu = Scenes.MainMenu();
// Two frames run OnEnable and Start once, then two rounds of Update and OnGUI, before the name
// field is inspected.
Engine.Frame(2);
Console.WriteLine($"Main menu: name field shown: {menu.name.gameObject.activeSelf}");
GUI.typedText = name;
Engine.Frame();
// Prints one status line; the cost and the lock message appear only while their objects are
// active.
void Show(string tap)
{
    var cost = menu.locker.cost.activeSelf ? ", cost " + menu.locker.cost.GetComponent<GUIText>().text : "";
    var message = menu.locker.lockMessege.activeSelf ? ", \"" + menu.locker.lockMessege.GetComponent<GUIText>().text + "\"" : "";
    Console.WriteLine($"{tap,-10} name {PlayerPrefs.GetString("heroName")}, {menu.animal.text}, " +
        $"{menu.locker.LockState.GetComponent<GUIText>().text.Trim()}{cost}{message}, coins {menu.coins.text}");
}
foreach (var button in new[] { menu.done, menu.nextChamp, menu.unlock, menu.prevChamp })
{
    Scenes.Tap(button);
    Show(button.button.ToString());
}
Console.WriteLine($"Name field shown: {menu.name.gameObject.activeSelf}");
Scenes.Tap(menu.startRace);
Console.WriteLine($"startRace  asks for level {Application.loadedLevel}");

// Level 2 runs ClassRace; any other requested level runs ClassRace50M, both with the finish line
// at x = 60.
var level = Application.loadedLevel == 2 ? "ClassRace" : "ClassRace50M";
var race = Scenes.RaceScene(level, 60);
var loaded = Time.time;
while (!RaceLogic.race) Engine.Frame();
Console.WriteLine($"{level}: the race starts after {Time.time - loaded:F1} s");
var runner = race.hero.HERO;
// The run button is tapped every 0.3 s until the hero's HERO object reaches the line's x.
while (runner.transform.position.x < race.line.transform.position.x)
{
    Scenes.Tap(race.runHero);
    Scenes.Seconds(0.3f);
}
// The stub has no physics, so the finish line's trigger is fired by hand, and two frames let the
// scoreboard and coin texts update.
Engine.Trigger(race.line.gameObject, runner.GetComponent<Collider>());
var finished = Time.time;
Engine.Frame(2);
Console.WriteLine($"Finish: place {race.board.currentPos}, time {race.board.time1.GetComponent<GUIText>().text}, " +
    $"coins earned {race.earned.text}, wallet {race.coins.text}");
while (!Application.isLoadingLevel) Engine.Frame();
Console.WriteLine($"Next race: after {Time.time - finished:F1} s asks for \"{Application.loadedLevelName}\"");
