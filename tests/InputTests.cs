/*
 * Tests touch and mouse input, the animal viewer, the screen-fitting scripts and the social calls.
 * Each test sets Input's statics or uses Tap, runs Engine.Frame, and reads touchEvent's statics
 * (count, lastPos, deltaPosition), which are expected back at 0 once no finger or button is down.
 * Unless a test changes it, the screen is 800 by 480.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scenes;

// Part 002: touch and mouse, the animal viewer, screen fitting, leaderboard and achievements.
public class InputTests : GameTest
{
    [Fact]
    public void MouseFollowsLastPosAndAButtonActsOncePerPress()
    {
        Touch();
        var ladder = Button(GUIButton.buttons.showLadder);
        // This point is one pixel right of the button's inset at y 401, which the test expects to
        // fall on the ladder button.
        Input.mousePosition = new Vector3(ladder.GetComponent<GUITexture>().pixelInset.x + 1, 401);
        Input.mouseHeld = true;
        Engine.Frame();
        Assert.Equal(1, touchEvent.count);
        Assert.Equal(401, touchEvent.lastPos.y);
        Assert.True(GUIButton.showLadder);
        GUIButton.showLadder = false;
        // A press held for three more frames must not fire again; only a release (count back to 0)
        // and a new press fire it again.
        Engine.Frame(3);
        Assert.False(GUIButton.showLadder);
        Input.mouseHeld = false;
        Engine.Frame();
        Assert.Equal(0, touchEvent.count);
        Input.mouseHeld = true;
        Engine.Frame();
        Assert.True(GUIButton.showLadder);
    }

    [Fact]
    public void SwipeTurnsTheCameraRoundTheAnimalOnlyWhileItIdles()
    {
        var touch = Touch();
        // With the mouse off, only the touch array drives the swipe, and the camera sits 10 units
        // from the idle animal at the origin.
        touch.mouseEnabled = false;
        touch.swipeSpeed = 1;
        touch.speedMod = 1;
        touch.cam = new GameObject("camera");
        touch.cam.transform.position = new Vector3(0, 0, -10);
        touch.target = new GameObject("animal", typeof(Animation)) { tag = "animal" };
        touch.target.GetComponent<Animation>().Play("idle");
        Input.touches = new[] { new Touch { position = new Vector2(100, 50), deltaPosition = new Vector2(10, 0), phase = TouchPhase.Moved } };
        Engine.Frame();
        Assert.Equal(new Vector2(100, 50), touchEvent.lastPos);
        Assert.Equal(1, touchEvent.count);
        Assert.Equal(10, touchEvent.deltaPosition.x);
        var turned = touch.cam.transform.position;
        Assert.True(turned.x < 0);
        // RotateAround keeps the radius, so the camera stays 10 away in the x-z plane while x
        // turns negative.
        Assert.Equal(10, Mathf.Sqrt(turned.x * turned.x + turned.z * turned.z), 3);

        // A second finger that rests leaves the first one's swipe as it is: one turn, no stall.
        var step = touch.cam.transform.eulerAngles.y;
        // A resting second finger adds no turn of its own and doesn't stall the swipe, so the
        // angle grows by one more equal step.
        Input.touches = new[] { new Touch { position = new Vector2(110, 60), deltaPosition = new Vector2(10, 0), phase = TouchPhase.Moved },
            new Touch { position = new Vector2(300, 200), phase = TouchPhase.Stationary } };
        Engine.Frame();
        Assert.False(touchEvent.stall);
        Assert.Equal(2 * step, touch.cam.transform.eulerAngles.y, 3);
        turned = touch.cam.transform.position;

        // Once the animal walks instead of idling, the swipe must leave the camera where it is.
        touch.target.GetComponent<Animation>().Play("walk");
        Engine.Frame();
        Assert.Equal(turned, touch.cam.transform.position);
        Input.touches = new Touch[0];
        Engine.Frame();
        Assert.Equal(0, touchEvent.count);
        Assert.Equal(Vector2.zero, touchEvent.lastPos);
    }

    [Fact]
    public void ViewerButtonsPlayTheAnimalWhichWalksAndTurnsAndTheControlRestoresTextures()
    {
        Touch();
        var animal = Add<animalControl>("animal", typeof(Animation));
        animal.tag = "animal";
        animal.walkSpeed = 2;
        var kinds = new[] { GUIButton.buttons.play, GUIButton.buttons.stop, GUIButton.buttons.run, GUIButton.buttons.voice };
        var buttons = kinds.Select(Button).ToArray();
        var control = Add<GUIControl>("GUIControl");
        (control.buttonPlay, control.buttonStop, control.buttonFF, control.buttonVoice) =
            (buttons[0].gameObject, buttons[1].gameObject, buttons[2].gameObject, buttons[3].gameObject);
        var clips = new[] { "walk", "idle", "run", "roar" };
        var pressed = new[] { "buttonPlay_pressed", "buttonStop_pressed", "buttonFF_pressed", "buttonVoice_pressed" };
        for (int i = 0; i < 4; i++)
        {
            // Each tap plays the button's clip and swaps in its pressed texture; Resources.Load
            // finds these only if the png files exist under the output's Resources folder.
            Tap(buttons[i]);
            Assert.True(animal.GetComponent<Animation>().IsPlaying(clips[i]));
            Assert.Equal(pressed[i], buttons[i].GetComponent<GUITexture>().texture.name);
        }
        Tap(buttons[0]);
        touchEvent.deltaPosition = new Vector2(10, 0);
        // One second of walking with a 10-pixel swipe must move the animal forward along z and
        // turn it more than 15 degrees.
        Seconds(1);
        Assert.True(animal.transform.position.z > 1);
        Assert.True(animal.transform.eulerAngles.y > 15);
        GUIControl.buttonRelease = true;
        Engine.Frame();
        Assert.Equal(new[] { "buttonPlay", "buttonStop", "buttonFF", "buttonVoice" },
            buttons.Select(b => b.GetComponent<GUITexture>().texture.name));
    }

    [Fact]
    public void SizersFitScalesInsetsAndTextsToTheScreen()
    {
        (Screen.width, Screen.height) = (960, 500);
        var sizer = Add<Sizer>("Sizer");
        sizer.position = new Vector2(0.5f, 0.2f);
        sizer.transform.localScale = new Vector3(1, 2, 3);
        var fit = Add<GUISizer>("GUISizer", typeof(GUITexture));
        (fit.texPos, fit.texSize, fit.fitScale) = (new Vector2(0.1f, 0.2f), new Vector2(0.25f, 0.5f), true);
        var square = Add<GUISizer2>("GUISizer2", typeof(GUITexture));
        (square.texSize, square.textPosition) = (0.1f, new Vector2(0.5f, 0.5f));
        var text = Add<GUITextPos>("GUITextPos", typeof(GUIText));
        (text.texPos, text.fontSize) = (new Vector2(0.25f, 0.5f), 50);
        Engine.Frame();
        // At 960 by 500 the Sizer doubles its scale and places itself at 0.5×960 = 480 and 0.2×500
        // = 100.
        Assert.Equal(new Vector3(2, 4, 6), sizer.transform.localScale);
        Assert.Equal(new Vector3(480, 100, 0), sizer.transform.position);
        // 96 = 0.1×960 and 100 = 0.2×500; with fitScale on, the height uses the width's 0.25×960 =
        // 240 rather than 0.5×500 = 250.
        Assert.Equal(new Rect(96, 100, 240, 240), fit.GetComponent<GUITexture>().pixelInset);
        // The single fraction 0.1 gives 96 pixels wide from the width and 50 high from the height.
        Assert.Equal(new Rect(480, 250, 96, 50), square.GetComponent<GUITexture>().pixelInset);
        Assert.Equal(new Vector2(240, 250), text.GetComponent<GUIText>().pixelOffset);
        // pixelOffset is (0.25, 0.5) of the screen in pixels, and font size 50 is expected to come
        // out as 48 at this screen.
        Assert.Equal(48, text.GetComponent<GUIText>().fontSize);
    }

    [Fact]
    public void LadderAchievementsAndUnlocksReachTheSocialService()
    {
        var menu = MainMenu();
        var social = Add<socialScore>("socialScore");
        (social.leaderboardID, social.achievementID) = ("board", "champion");
        var ui = Add<buttonsUI>("buttonsUI");
        var ladder = Button(GUIButton.buttons.showLadder);
        var achieve = Button(GUIButton.buttons.showAchieve);
        Engine.Frame(2);
        // The buttonsUI methods and the taps both reach Social in call order, and unlocking with
        // 100 coins reports full progress on the achievement.
        ui.buttonShowLadder();
        Engine.Frame();
        ui.buttonAchieve();
        Engine.Frame();
        Tap(ladder);
        Tap(achieve);
        Tap(menu.nextChamp);
        coins.amount = 100;
        Tap(menu.unlock);
        Assert.Equal(new[] { "ShowLeaderboardUI", "ShowAchievementsUI", "ShowLeaderboardUI", "ShowAchievementsUI",
            "ReportProgress champion 100" }, Social.asked);
        Assert.False(Social.localUser.authenticated);
    }
}
