/*
 * Tests the ad, daily-bonus and jeep-safari scripts: each test builds objects with Add, runs
 * Engine.Frame or Seconds, then reads the game's statics, PlayerPrefs and the ad stub's counters.
 * Ads imitates a scene load: Application.LoadLevel unloads the scene and a fresh adsInit is added,
 * and the tests rely on PlayerPrefs and the stub's static banner and interstitial state carrying
 * over, so repeated calls act like later loads of level 1.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;
using static Scenes;

// Part 001: ads, the daily bonus and the jeep safari.
public class ExtrasTests : GameTest
{
    static adsInit Ads(bool showBanner = false, bool hideBanner = false, bool showInterstital = false)
    {
        Application.LoadLevel(1);
        var ads = Add<adsInit>("adsInit");
        (ads.showBanner, ads.hideBanner, ads.showInterstital) = (showBanner, hideBanner, showInterstital);
        // The frame runs only after the flags are set, so the new adsInit already has them when it
        // first runs.
        Engine.Frame();
        return ads;
    }

    [Fact]
    public void BannerShowsUntilALaterLoadOrAFreeAdDayHidesIt()
    {
        Ads(showBanner: true);
        Assert.True(BannerView.showing);
        // With firstLoad still 0 this hide request leaves the banner up; once firstLoad is set to
        // 1 the same request takes it down.
        Ads(hideBanner: true);
        Assert.True(BannerView.showing);
        PlayerPrefs.SetInt("firstLoad", 1);
        Ads(hideBanner: true);
        Assert.False(BannerView.showing);

        Ads(showBanner: true);
        // A free-ad day raised mid-scene must take the banner down within one frame, and later
        // show requests must keep it hidden.
        PlayerPrefs.SetInt("FreeAdDayActive", 1);
        Engine.Frame();
        Assert.False(BannerView.showing);
        Ads(showBanner: true);
        Assert.False(BannerView.showing);
    }

    [Fact]
    public void InterstitialIsShownFromTheSecondLoadNotOnHoldAndOnShowInter()
    {
        Ads(showInterstital: true);
        // The first load only records firstLoad = 1 and shows nothing; from the second load on,
        // the ad shows one frame after loading.
        Assert.Equal(1, PlayerPrefs.GetInt("firstLoad"));
        Assert.Equal(0, InterstitialAd.shown);
        Ads(showInterstital: true);
        Engine.Frame();
        Assert.Equal(1, InterstitialAd.shown);

        PlayerPrefs.SetInt("HoldState", 1);
        Ads(showInterstital: true);
        Engine.Frame();
        Assert.Equal(1, InterstitialAd.shown);
        // showInter forces one interstitial even while HoldState is 1, and it is cleared once
        // used.
        adsInit.showInter = true;
        Ads();
        Assert.Equal(2, InterstitialAd.shown);
        Assert.False(adsInit.showInter);

        PlayerPrefs.SetInt("HoldState", 0);
        PlayerPrefs.SetInt("FreeAdDayActive", 1);
        Ads(showInterstital: true);
        Engine.Frame();
        Assert.Equal(2, InterstitialAd.shown);
    }

    /// <summary>
    /// Stores a date, marks both bonuses taken, and returns dailyItems after one frame so the
    /// caller can see whether dailyCheck showed it.
    /// </summary>
    static GameObject DailyItems(int date, int taken)
    {
        PlayerPrefs.SetInt("date", date);
        PlayerPrefs.SetInt("dailyBonus", taken);
        PlayerPrefs.SetInt("fbBonus", taken);
        var check = Add<dailyCheck>("dailyCheck");
        check.dailyItems = new GameObject("dailyItems");
        Engine.Frame();
        return check.dailyItems;
    }

    [Fact]
    public void NewDateResetsTheBonusAndShowsTheDailyItemsAtHalfThePrice()
    {
        // With champion 4 priced at 500, the bonus text is expected to read half that price: 250.
        unlockLogic.champVal = 4;
        unlockLogic.animalPrice[4] = 500;
        var bonus = Add<dailyBonus>("dailyBonus", typeof(UnityEngine.UI.Text));
        var items = DailyItems(20000101, 1);
        Assert.True(items.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("dailyBonus"));
        Assert.Equal(0, PlayerPrefs.GetInt("fbBonus"));
        // Dates are yyyyMMdd numbers, so an old date such as 20000101 is replaced by today's.
        Assert.Equal(int.Parse(DateTime.Now.ToString("yyyyMMdd")), PlayerPrefs.GetInt("date"));
        Assert.Equal("250", bonus.GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void SameDateKeepsATakenBonusHidden()
    {
        Assert.False(DailyItems(int.Parse(DateTime.Now.ToString("yyyyMMdd")), 1).activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("fbBonus"));
    }

    static SWS.splineMove Spline(GameObject obj)
    {
        var spline = obj.AddComponent<SWS.splineMove>();
        // One far waypoint keeps the object heading along +x for the whole test; at splineMove's
        // default speed of 5 it covers about 5 units a second, hence the range 4 to 6.
        spline.waypoints = new[] { new Vector3(100, 0, 0) };
        return spline;
    }

    [Fact]
    public void JeepPausesAtItsPointsAsksForAnAdAtTheEndAndItsSoundsFollowTheCamera()
    {
        var jeep = Add<JeepEvents>("jeep");
        jeep.moveReff = Spline(jeep.gameObject);
        Seconds(1);
        var x = jeep.transform.position.x;
        Assert.InRange(x, 4, 6);
        // A stopPoint trigger must freeze the jeep, so x is unchanged a second later.
        Engine.Trigger(jeep.gameObject, new GameObject("stop", typeof(Collider)) { tag = "stopPoint" }.GetComponent<Collider>());
        Seconds(1);
        Assert.Equal(x, jeep.transform.position.x);
        Assert.True(JeepEvents.pauseJeep);
        jeep.moveReff.Resume();
        Engine.Trigger(jeep.gameObject, new GameObject("end", typeof(Collider)) { tag = "endPoint" }.GetComponent<Collider>());
        Assert.True(adsInit.showInter);
        JeepEvents.pauseJeep = false;

        var start = Add<jeepSounds>("jeepSounds", typeof(AudioSource)).GetComponent<AudioSource>();
        var drive = Add<driveSounds>("driveSounds", typeof(AudioSource)).GetComponent<AudioSource>();
        var shift = Add<buttonSounds>("buttonSounds", typeof(AudioSource)).GetComponent<AudioSource>();
        // With no CameraEvents flag raised, the drive pitch stays at AudioSource's default of 1.
        Engine.Frame();
        Assert.Equal(1, drive.pitch);
        CameraEvents.jeepStartSound = CameraEvents.jeepIsDriving = CameraEvents.shiftSound = true;
        CameraEvents.pitchDrive = 1.5f;
        Engine.Frame();
        Assert.True(start.isPlaying && drive.isPlaying && shift.isPlaying);
        Assert.Equal(1.5f, drive.pitch);
        // Raising pauseJeep is expected to stop the start sound and fade the drive sound to about
        // half volume by 0.5 s, stop it by 1.1 s, and clear pauseJeep again.
        JeepEvents.pauseJeep = true;
        Seconds(0.5f);
        Assert.False(start.isPlaying);
        Assert.InRange(drive.volume, 0.4f, 0.6f);
        Seconds(0.6f);
        Assert.False(drive.isPlaying);
        Assert.False(JeepEvents.pauseJeep);
    }

    [Fact]
    public void AnimalsSwitchAnimationsAtRandomTimesPausingTheirSplineUnlessTheyDontStop()
    {
        var animal = Add<animalEvents>("rhino", typeof(Animation));
        (animal.anim1, animal.anim2, animal.minRand, animal.maxRand) = ("walk", "eat", 1, 1);
        animal.moveReff = Spline(animal.gameObject);
        // minRand and maxRand of 1 fix the wait at one second: walk still plays at 0.9 s and eat
        // by 1.1 s.
        Seconds(0.9f);
        Assert.True(animal.GetComponent<Animation>().IsPlaying("walk"));
        Seconds(0.2f);
        Assert.True(animal.GetComponent<Animation>().IsPlaying("eat"));
        var x = animal.transform.position.x;
        // While the animal eats, its spline is paused and x holds; about a second later it walks
        // and moves again.
        Seconds(0.5f);
        Assert.Equal(x, animal.transform.position.x);
        Seconds(0.6f);
        Assert.True(animal.GetComponent<Animation>().IsPlaying("walk"));
        Assert.True(animal.transform.position.x > x);

        // With dontStop set, the animal keeps moving through its eat phase.
        animal.dontStop = true;
        Seconds(1);
        x = animal.transform.position.x;
        Seconds(0.2f);
        Assert.True(animal.GetComponent<Animation>().IsPlaying("eat"));
        Assert.True(animal.transform.position.x > x);
    }
}
