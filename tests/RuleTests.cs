/*
 * Checks the rules behind the jobs, with related cases in one test: level unlocking, best-time
 * storage, failing on fuel, the air-time bonus, pedal physics, home panel swiping and the ad
 * fallbacks. Win and Retry wrap the shared steps of finishing a run and restarting it, each with
 * the wait its scene change needs. Cases follow one another inside a test, so each later assertion
 * depends on the state the earlier steps left.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The rules the jobs rest on, related cases together.
public class RuleTests : GameTest
{
    /// <summary>
    /// Drives for the given seconds, puts the car at the flag at x 998 and waits 0.3 seconds for
    /// the win dialog; the driven seconds become the run's time.
    /// </summary>
    static void Win(float driveSeconds)
    {
        Host.Hold(true, driveSeconds);
        MoveCar(998);
        Host.Wait(0.3f);
    }

    static void Retry()
    {
        // The 1.2 seconds cover the loading screen before the level is active again.
        Host.Click("Retry");
        Host.Wait(1.2f);
    }

    [Fact]
    public void The_next_level_unlocks_only_from_the_highest_open_level()
    {
        // Levels 1 to 3 are open, so winning level 1 leaves the count at 3 and only winning level
        // 3 raises it to 4.
        Home(() => Prefs.setTillUnlockedTotalLevel(3));
        OpenLevel(1);
        Win(1);
        Assert.Equal(3, Prefs.getTillUnlockedTotalLevel());
        Host.Click("Home");
        OpenLevel(3);
        Win(1);
        Assert.Equal(4, Prefs.getTillUnlockedTotalLevel());
    }

    [Fact]
    public void The_best_time_is_stored_only_on_a_win_that_beats_it()
    {
        // A stored best of 100 is beaten by a 2-second win; a later 3-second win and a failed run
        // both keep 2.
        Home(() => ScoreServerManager.instance.setMyBestScoreOfLevel(100, 1));
        OpenLevel(1);
        Win(2);
        Assert.Equal(2, ScoreServerManager.instance.getMyBestScoreOfLevel(1));
        Retry();
        Win(3);
        Assert.Equal(2, ScoreServerManager.instance.getMyBestScoreOfLevel(1));
        Retry();
        Host.Hold(true, 1);
        // Setting the static UISceneManager.isCarDown fails the run within 0.3 seconds.
        UISceneManager.isCarDown = true;
        Host.Wait(0.3f);
        Assert.Equal("Level 1 failed", Text("DialogText"));
        Assert.Equal(2, ScoreServerManager.instance.getMyBestScoreOfLevel(1));
    }

    [Fact]
    public void Running_out_of_fuel_fails_the_run_and_stores_its_progress()
    {
        Home();
        OpenLevel(1);
        Host.Hold(true, 1);
        // At x 500 with an empty tank the run fails and stores progress 50, against 99 to 100 at
        // the flag near 998; unlocks and best time stay as they were.
        MoveCar(500);
        EnergyBarSlider.currentEnergy = 0;
        Host.Wait(0.3f);
        Assert.False(UISceneManager.hasFuel);
        Assert.Equal("Level 1 failed", Text("DialogText"));
        Assert.True(Printed("sound: lose"));
        Assert.Equal(50, Prefs.getProgressScoreOfLevel(1));
        Assert.Equal(1, Prefs.getTillUnlockedTotalLevel());
        Assert.Equal(0, ScoreServerManager.instance.getMyBestScoreOfLevel(1));
    }

    [Fact]
    public void The_air_time_bonus_comes_once_a_jump()
    {
        Home();
        OpenLevel(1);
        Host.Hold(true, 3);
        // Driving 3 seconds and moving to x 82 gives no bonus a second later; BigAirTime is up 3
        // seconds after that and 20 coins arrive by the end.
        MoveCar(82);
        Host.Wait(1);
        Assert.Equal(0, Prefs.getAvailableTotalCoin());
        Host.Wait(3);
        Assert.NotNull(GameObject.Find("BigAirTime"));
        Host.Wait(4);
        Assert.Equal(20, Prefs.getAvailableTotalCoin());
    }

    [Fact]
    public void A_pedal_drives_on_the_ground_tilts_in_the_air_and_brakes_near_vertical()
    {
        Home();
        OpenLevel(1);
        // On the ground the pedal gives a speed of 4 to 5 with no tilt; in the air at x 100 the
        // speed stays there while the body tilts to about 42 degrees in one second.
        Host.Hold(true, 2);
        Rigidbody2D body = Car.GetComponent<Rigidbody2D>();
        Assert.InRange(body.velocity.x, 4, 5);
        Assert.Equal(0, Car.transform.eulerAngles.z);
        MoveCar(100);
        Host.Hold(true, 1);
        Assert.InRange(body.velocity.x, 4, 5);
        Assert.InRange(Car.transform.eulerAngles.z, 41, 43);
        // Releasing the pedal for 0.5 seconds tilts the car back to about 21 degrees; set at 80
        // degrees, it stops within a second.
        Host.Hold(false, 0.5f);
        Assert.InRange(Car.transform.eulerAngles.z, 20, 23);
        Car.transform.eulerAngles = new Vector3(0, 0, 80);
        Host.Wait(1);
        Assert.Equal(0, body.velocity.x);
    }

    [Fact]
    public void A_fast_swipe_moves_one_panel_and_a_slow_drag_snaps_to_the_nearest()
    {
        Home();
        RectTransform strip = Find<HomeScrollManager>().scrollPanel;
        // A fast swipe of -0.5 moves from panel 0 to 1; three swipes the other way go 1, 0, -1 and
        // stop at -1.
        Host.Drag(-0.5f);
        Assert.Equal(1, HomeScrollManager.minPanelNum);
        Host.Drag(0.5f);
        Host.Drag(0.5f);
        Host.Drag(0.5f);
        Assert.Equal(-1, HomeScrollManager.minPanelNum);
        // A slow drag of 0.1 from panel -1 ends at 0, and from -2400 a slow drag of -0.1 ends at
        // panel 2.
        Host.Drag(0.1f);
        Assert.Equal(0, HomeScrollManager.minPanelNum);
        strip.anchoredPosition = new Vector2(-2400, 0);
        Host.Drag(-0.1f);
        Assert.Equal(2, HomeScrollManager.minPanelNum);
    }

    [Fact]
    public void Without_a_finished_video_only_the_interstitial_pays_and_else_a_toast_tells_why()
    {
        // With no interstitial and a skipped video, neither the coin reward nor the tile unlock
        // pays.
        InterstitialAd.available = false;
        Advertisement.nextResult = ShowResult.Skipped;
        Home();
        Host.Click("RewardedVideo");
        Tile(2).BtnVideoUnlock.GetComponent<Button>().onClick.Invoke();
        Host.Wait(0.2f);
        Assert.Equal(0, Prefs.getAvailableTotalCoin());
        Assert.Equal(1, Prefs.getTillUnlockedTotalLevel());
        // A video that is not ready gives the internet toast instead.
        Advertisement.videoReady = false;
        Host.Click("RewardedVideo");
        Assert.Equal("Check your internet connection!", Text("ToastText"));
        InterstitialAd.available = true;
        // Once an interstitial is available, the reloaded menu labels the button "play", and a
        // click pays 100 coins through the interstitial and starts the 4 to 5 minute countdown.
        SceneManager.LoadScene("MainMenuHome");
        Host.Wait(0.1f);
        Assert.Equal("play", Text("AdsTimeLeft"));
        Host.Click("RewardedVideo");
        Assert.Equal(100, Prefs.getAvailableTotalCoin());
        Assert.Contains(Engine.output, line => line.StartsWith("interstitial shown"));
        Assert.Matches("^[45]:[0-5][0-9]$", Text("AdsTimeLeft"));
    }
}
