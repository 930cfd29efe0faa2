/*
 * Checks each player-facing job of the game end to end. A test sets preferences through Home,
 * moves through scenes with Host.Click, button onClick calls and Host.Wait, then reads back scene
 * names, Text labels, DataPreferance values and the lines the engine prints. Timing matters
 * throughout, because scene loads, the loading screen, dialogs and toasts only show after the
 * waits given here. Several statics, such as HomeScrollManager.minPanelNum and
 * EnergyBarSlider.currentEnergy, are read or set directly, and tests run one at a time as the
 * assembly attribute in GameTest sets.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One test a job of the game, as the player runs it.
public class JobTests : GameTest
{
    [Fact]
    public void Splash_opens_the_home_menu_after_two_seconds()
    {
        // The splash switches scene between 1.9 and 2.1 seconds after start; moving either wait
        // across that point breaks both assertions.
        Host.Wait(1.9f);
        Assert.Equal("Splash", Active);
        Host.Wait(0.2f);
        Assert.Equal("MainMenuHome", Active);
    }

    [Fact]
    public void Home_menu_shows_the_coins_and_its_buttons_lead_on()
    {
        Home(() => Prefs.addToAvailableCoin(250));
        Host.Wait(0.5f);
        // The coin label shows the stored total as a plain number, 250, with no formatting.
        Assert.Equal("250", Text("HomeCoin"));
        Host.Click("Play");
        Host.Wait(1);
        // After a one-second wait, Play has scrolled the level strip to -1280 with the first level
        // panel in view.
        Assert.Contains("strip at -1280, in view: LevelPanel-1", Host.Show());
        Host.Click("Settings");
        // Settings sets the panel index to -1; Close in the settings test puts it back to 0.
        Assert.Equal(-1, HomeScrollManager.minPanelNum);
        Host.Click("HowToPlay");
        // HowToPlayScene is checked among the loaded scenes, not as the active one.
        Assert.True(Loaded("HowToPlayScene"));
        Host.Click("CarGarage");
        Assert.Equal("CarGarage", Active);
        Host.Click("Back");
        // Back from the garage leads to the car shop, not straight home; the owned-car test needs
        // two Backs to reach home.
        Assert.Equal("CarShop", Active);
    }

    [Fact]
    public void Level_tiles_show_best_time_or_progress_and_an_open_tile_loads_its_level()
    {
        Home(() =>
        {
            // Two levels are open, level 1 has a best time of 125 and level 2 a progress of 40.
            Prefs.setTillUnlockedTotalLevel(2);
            ScoreServerManager.instance.setMyBestScoreOfLevel(125, 1);
            Prefs.setProgressScoreOfLevel(2, 40);
        });
        // A best time of 125 shows as minutes and seconds, 02:05, while a level with only progress
        // shows a percentage.
        Assert.Equal("02:05", Tile(1).TextBestScore.GetComponent<Text>().text);
        Assert.Equal("40%", Tile(2).TextBestScore.GetComponent<Text>().text);
        // An open tile has no material; tile 3, the first locked one, shows the video-unlock
        // button, and tile 4 gets the "locked shade" material, the lock icon and no score text.
        Assert.Null(Tile(2).GetComponent<Image>().material);
        Assert.True(Tile(3).BtnVideoUnlock.activeSelf);
        Assert.Equal("locked shade", Tile(4).GetComponent<Image>().material.name);
        Assert.True(Tile(4).LockIcon.activeSelf);
        Assert.False(Tile(4).TextBestScore.activeSelf);
        Tile(2).GetComponent<Button>().onClick.Invoke();
        Host.Wait(0.1f);
        // The loading text is up 0.1 seconds after the click, and the level scene is active by 1.3
        // seconds.
        Assert.Equal("Loading...", Text("InterimText"));
        Host.Wait(1.2f);
        Assert.Equal("Level-2", Active);
        Assert.Equal("2", Text("LevelNumber"));
    }

    [Fact]
    public void A_rewarded_video_on_the_first_locked_tile_opens_that_level()
    {
        Home();
        // With no prefs only level 1 is open, so tile 2 is the first locked tile and carries the
        // video button.
        Tile(2).BtnVideoUnlock.GetComponent<Button>().onClick.Invoke();
        Host.Wait(0.2f);
        // A finished rewarded video raises the unlocked count from 1 to 2 and clears the tile's
        // lock icon and shade.
        Assert.Equal(2, Prefs.getTillUnlockedTotalLevel());
        Assert.False(Tile(2).LockIcon.activeSelf);
        Assert.Null(Tile(2).GetComponent<Image>().material);
        Tile(3).BtnVideoUnlock.GetComponent<Button>().onClick.Invoke();
        Host.Wait(0.1f);
        // A second video straight after falls in the wait period; the toast names the last open
        // level and a wait of 4 or 5 minutes.
        Assert.Matches("^Can't complete Level-2, wait [45] minutes$", Text("ToastText"));
    }

    [Fact]
    public void Settings_toggle_the_sound_open_links_close_and_pay_a_video()
    {
        Home();
        // The music is the AudioSource on the SoundManagerGame object, already playing on the home
        // menu.
        AudioSource music = Find<SoundManagerGame>().GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        Host.Click("Settings");
        // Turning music off both stores the setting and stops the source at once, and a MusicOff
        // object appears.
        Host.Click("Music");
        Assert.False(Prefs.isBGMusicEnable());
        Assert.False(music.isPlaying);
        Assert.NotNull(GameObject.Find("MusicOff"));
        // Effects off clears the stored setting and the static SoundManagerGame.isGameSFXEnable
        // together.
        Host.Click("Effects");
        Assert.False(Prefs.isSFXEnable());
        Assert.False(SoundManagerGame.isGameSFXEnable);
        Host.Click("FacebookLike");
        Host.Click("MoreGames");
        // The two link buttons print their URLs only after the 0.6-second wait.
        Host.Wait(0.6f);
        Assert.True(Printed("open URL: https://facebook.com/examplestudio/"));
        Assert.True(Printed("open URL: " + DataPreferance.dev_ios_url));
        Host.Click("SettingsHowToPlay");
        Assert.True(Loaded("HowToPlayScene"));
        Host.Click("Close");
        // Close returns the panel index from -1, set by Settings, to 0.
        Assert.Equal(0, HomeScrollManager.minPanelNum);

        // With a video ready the ad label reads "play now" and the details line shows three ready
        // states.
        Assert.Equal("play now", Text("AdsTimeLeft"));
        Assert.Equal("True | ready | True", Text("AdsDetails"));
        Host.Click("RewardedVideo");
        // One finished video pays 100 coins and starts a countdown shown as m:ss from 4 or 5
        // minutes.
        Assert.Equal(100, Prefs.getAvailableTotalCoin());
        Assert.Matches("^[45]:[0-5][0-9]$", Text("AdsTimeLeft"));
        Host.Click("RewardedVideo");
        // A click during the countdown only shows a toast; the coin total stays at 100.
        Assert.Matches("^Please Wait [45] Minutes$", Text("ToastText"));
        Assert.Equal(100, Prefs.getAvailableTotalCoin());
    }

    [Fact]
    public void Car_shop_shows_prices_and_buys_a_car_at_exactly_its_price()
    {
        // 3000 coins is exactly the second car's price, so buying it leaves 0.
        Home(() => Prefs.addToAvailableCoin(3000));
        Host.Click("CarShop");
        var tiles = Engine.All<ButtonCarSelection>();
        // The shop lists 15 cars; the first is unlocked, the second locked and shaded at 3000.
        Assert.Equal(15, tiles.Count);
        Assert.Equal("3000", tiles[1].TextUnlockValue.text);
        Assert.False(tiles[0].LockIcon.activeSelf);
        Assert.True(tiles[1].LockIcon.activeSelf);
        Assert.True(tiles[1].ImageForShade.activeSelf);
        tiles[2].GetComponent<Button>().onClick.Invoke();
        Host.Wait(0.1f);
        // Tapping the third locked car with 3000 coins gives a toast with the 2000 still missing,
        // and nothing is bought.
        Assert.Equal("Need more 2000 coins to purchase", Text("ToastText"));
        tiles[1].BtnCoinUnlock.GetComponent<Button>().onClick.Invoke();
        Host.Wait(0.1f);
        // Buying moves to the garage, flags car index 1 as bought and shows its picture, named
        // car-2, counting from one.
        Assert.Equal("CarGarage", Active);
        Assert.Equal(0, Prefs.getAvailableTotalCoin());
        Assert.True(Prefs.isTheCarPurchared(1));
        Assert.Equal("car-2", Find<CarGarageManager>().carImage.sprite.name);
    }

    [Fact]
    public void Car_shop_picks_an_owned_car_and_goes_back_home()
    {
        // Car index 4 is marked owned beforehand, so its tile shows no lock.
        Home(() => Prefs.setIsTheCarPurchared(4, true));
        Host.Click("CarShop");
        var tiles = Engine.All<ButtonCarSelection>();
        Assert.False(tiles[4].LockIcon.activeSelf);
        tiles[4].GetComponent<Button>().onClick.Invoke();
        Host.Wait(0.1f);
        // Tapping an owned car makes it the current car and opens the garage.
        Assert.Equal(4, Prefs.getCurrentCarNumber());
        Assert.Equal("CarGarage", Active);
        Host.Click("Back");
        // The first Back goes from garage to shop, the second from shop to home.
        Host.Click("Back");
        Assert.Equal("MainMenuHome", Active);
    }

    [Fact]
    public void Garage_shows_the_car_levels_and_buys_upgrades_with_coins()
    {
        Home(() => Prefs.addToAvailableCoin(1000));
        Host.Click("CarGarage");
        // Each label is level over maximum; the first car starts at engine 4, tire 2 and
        // suspension 6 out of 22.
        Assert.Equal("4/22", Text("Engine"));
        Assert.Equal("2/22", Text("Tire"));
        Assert.Equal("6/22", Text("Suspension"));
        // 1000 coins buy one engine step and leave 100, so that step costs 900.
        Host.Click("BuyEngine");
        Assert.Equal("5/22", Text("Engine"));
        Assert.Equal("100", Text("GarageCoin"));
        Host.Click("BuySuspension");
        // The suspension upgrade costs more than the 100 left, so a toast reports the balance and
        // the level stays 6.
        Assert.Equal("You have 100 coins only", Text("ToastText"));
        Assert.Equal("6/22", Text("Suspension"));
        Host.Click("Play");
        Assert.Equal("MainMenuHome", Active);
        // Play from the garage returns home with the panel index set to 1.
        Assert.Equal(1, HomeScrollManager.minPanelNum);
    }

    [Fact]
    public void The_chosen_car_drives_with_the_pedal_and_the_camera_sound_and_background_follow()
    {
        // Car number 2 spawns the prefab Car-3(Clone), counted from one in its name; Car is a
        // child of that clone.
        Home(() => Prefs.setCurrentCarNumber(2));
        OpenLevel(1);
        Assert.Equal("Car-3(Clone)", Car.transform.parent.gameObject.name);
        Host.Hold(true, 1);
        // The particleClay effect plays in the first second of driving and has stopped by the
        // fifth.
        Assert.True(Car.GetComponent<CarController>().particleClay.isPlaying);
        Host.Hold(true, 4);
        Assert.False(Car.GetComponent<CarController>().particleClay.isPlaying);
        float x = Car.transform.position.x;
        // Five seconds on the pedal put the car between x 20 and 40, with the camera up to 3 units
        // ahead of it.
        Assert.InRange(x, 20, 40);
        Assert.InRange(Camera.main.transform.position.x, x, x + 3);
        // The second AudioSource on the car has a pitch between 1 and 1.5 at this speed.
        Assert.InRange(Car.GetComponents<AudioSource>()[1].pitch, 1, 1.5f);
        // The background texture scrolls at a fifth of the camera's x, matched to one decimal
        // place; a camera at 30 gives an offset of 6.0.
        Assert.Equal(Camera.main.transform.position.x * 0.2f, GameObject.Find("Background").GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x, 1);
    }

    [Fact]
    public void Pickups_fill_the_balance_and_the_tank_and_the_hud_follows_the_run()
    {
        Home();
        OpenLevel(1);
        Assert.Equal("1", Text("LevelNumber"));
        Host.Hold(true, 7);
        // Seven seconds on the pedal collect 16 coins, and no active Coin object is left.
        Assert.Equal(16, Prefs.getAvailableTotalCoin());
        Assert.Null(GameObject.Find("Coin"));
        // The fuel bar has dropped to about 0.8, and the timer reads 00:06 or 00:07 with a tenths
        // digit, then a percent still at 0.
        Assert.InRange(GameObject.Find("FuelSlider").GetComponent<Slider>().value, 0.75f, 0.85f);
        Assert.Matches(@"^00:0[67]\.\d \(0%\)$", Text("Time"));
        Assert.Equal("16", Text("Coins"));
        // The progress slider sits near 0.05 after the same run.
        Assert.InRange(GameObject.Find("ProgressSlider").GetComponent<Slider>().value, 0.04f, 0.06f);
        // Fuel set to 0.2 sets off the low-fuel sound within 1.5 seconds.
        EnergyBarSlider.currentEnergy = 0.2f;
        Host.Wait(1.5f);
        Assert.True(Printed("sound: low fuel"));
        // Moving the car to x 395 refills the tank to nearly 1 within half a second.
        MoveCar(395);
        Host.Wait(0.5f);
        Assert.InRange(EnergyBarSlider.currentEnergy, 0.98f, 1f);
        // A car whose body sits off its root starts the slider at 0 all the same.
        GameCarManager.instance.PlayableCarArray[0].transform.Find("MainCar").localPosition = new Vector3(100, 0, 0);
        SceneManager.LoadScene("Level-1");
        Host.Wait(0.5f);
        Assert.InRange(GameObject.Find("ProgressSlider").GetComponent<Slider>().value, 0f, 0.01f);
    }

    [Fact]
    public void Reaching_the_flag_wins_freezes_time_saves_and_retry_starts_the_level_again()
    {
        Home();
        OpenLevel(1);
        // Two seconds of driving become the run's time, stored as the best time 2 and shown after
        // Retry as (00:02).
        Host.Hold(true, 2);
        MoveCar(998);
        Host.Wait(0.3f);
        // Touching the flag shows the win dialog and sets timeScale to 0, so the timer text stays
        // the same over the next half second.
        Assert.Equal("Level 1 complete", Text("DialogText"));
        Assert.Equal(0, Time.timeScale);
        string time = Text("Time");
        Host.Wait(0.5f);
        Assert.Equal(time, Text("Time"));
        Assert.Equal(2, ScoreServerManager.instance.getMyBestScoreOfLevel(1));
        // At the flag the stored progress is 99 or 100, and level 2 becomes open.
        Assert.InRange(Prefs.getProgressScoreOfLevel(1), 99, 100);
        Assert.Equal(2, Prefs.getTillUnlockedTotalLevel());
        Host.Click("Retry");
        Assert.Equal("Loading...", Text("InterimText"));
        Host.Wait(1.2f);
        Assert.Equal("Level-1", Active);
        // Retry reloads through the loading screen and puts the car back at x 0.
        Assert.Equal(0, Car.transform.position.x);
        Assert.EndsWith("(00:02)", Text("Time"));
    }

    [Fact]
    public void An_upside_down_car_fails_the_run_and_exit_goes_home()
    {
        Home();
        OpenLevel(1);
        Host.Hold(true, 1);
        // Rolling the car to 180 degrees fails the run within 0.3 seconds, with the fail dialog
        // and the lose sound.
        Car.transform.eulerAngles = new Vector3(0, 0, 180);
        Host.Wait(0.3f);
        Assert.Equal("Level 1 failed", Text("DialogText"));
        Assert.True(Printed("sound: lose"));
        // Exit on the fail dialog returns home directly.
        Host.Click("Exit");
        Assert.Equal("MainMenuHome", Active);
    }

    [Fact]
    public void A_toast_shows_its_message_and_goes()
    {
        Home();
        Host.Click("CarGarage");
        // Buying with no coins shows a toast naming the 0-coin balance.
        Host.Click("BuyTire");
        Assert.Equal("You have 0 coins only", Text("ToastText"));
        Host.Wait(1.5f);
        // The toast runs in its own scene, still loaded 1.5 seconds on and unloaded by 2 seconds,
        // after which no ToastText label remains.
        Assert.True(Loaded("ElmevoToastScene"));
        Host.Wait(0.5f);
        Assert.False(Loaded("ElmevoToastScene"));
        Assert.Null(Text("ToastText"));
    }

    [Fact]
    public void Sound_follows_the_settings()
    {
        Home();
        // Home music prints a sound line; with music and effects both off, no sound line may print
        // during a run.
        Assert.True(Printed("sound: music"));
        Host.Click("Music");
        Host.Click("Effects");
        Engine.output.Clear();
        OpenLevel(1);
        Host.Hold(true, 7);
        Host.Click("Exit");
        // 16 coins still arrive, so the run did collect pickups while nothing printed a sound.
        Assert.Equal(16, Prefs.getAvailableTotalCoin());
        Assert.DoesNotContain(Engine.output, line => line.StartsWith("sound:"));
    }

    [Fact]
    public void The_other_camera_scripts_follow_their_car()
    {
        // The scene built here holds one car moving at 3 units a second, a camera with
        // SmoothCameraForCenter following it and a background with SmoothCameraNiceLazy following
        // the camera.
        Engine.AddScene("CenterCamera", () =>
        {
            GameObject car = Engine.Prefab(new GameObject("Car", typeof(Rigidbody2D)));
            car.GetComponent<Rigidbody2D>().velocity = new Vector2(3, 0);
            GameObject cam = new GameObject("Main Camera", typeof(Camera), typeof(SmoothCameraForCenter));
            cam.tag = "MainCamera";
            cam.GetComponent<SmoothCameraForCenter>().CarArray = new[] { car };
            new GameObject("Background", typeof(SmoothCameraNiceLazy)).GetComponent<SmoothCameraNiceLazy>().target = cam.transform;
        });
        SceneManager.LoadScene("CenterCamera");
        Host.Wait(3);
        float car = GameObject.Find("Car(Clone)").transform.position.x, cam = Camera.main.transform.position.x;
        // After 3 seconds the car is near x 9, that is 3 times 3, the camera up to 1 behind it and
        // the background up to 1.5 behind the camera.
        Assert.InRange(car, 8.5f, 9.5f);
        Assert.InRange(cam, car - 1, car);
        Assert.InRange(GameObject.Find("Background").transform.position.x, cam - 1.5f, cam);
    }

    [Fact]
    public void DataPreferance_seeds_car_stats_once_and_keeps_what_it_is_given()
    {
        Home();
        // Car stats are stored as level_maximum strings: car 0 has engine 4 of 22, car 14
        // suspension 23 of 47.
        Assert.Equal("4_22", Prefs.getEngineOfCar(0));
        Assert.Equal("23_47", Prefs.getSuspensionOfCar(14));
        // Adding 2 tire steps to car 14 gives 30, so it began at 28; after the reload it is still
        // 30, so seeding does not overwrite it.
        Prefs.addToTireOfCar(14, 2);
        Assert.Equal("30_47", Prefs.getTireOfCar(14));
        SceneManager.LoadScene("MainMenuHome");
        Host.Wait(0.1f);
        Assert.Equal("30_47", Prefs.getTireOfCar(14));
        Prefs.isBGMusicEnable(false);
        Prefs.isSFXEnable(true);
        // Turning music off stores 1 and effects on stores 0, so these keys hold the opposite of
        // the enabled state.
        Assert.Equal(1, PlayerPrefs.GetInt("game_sound_status"));
        Assert.Equal(0, PlayerPrefs.GetInt("game_sfx_status"));
        Prefs.resetPurchasedLife(-3);
        // A reset with -3 gives 0 lives left.
        Assert.Equal(0, Prefs.getPurchasedRemainingLife());
        // Each read of the ads counter raises it by one, 1 then 2.
        Assert.Equal(1, Prefs.getValueOfAdsIncrimator());
        Assert.Equal(2, Prefs.getValueOfAdsIncrimator());
        // With no saved time the gap reads as 200 hours; after saving it drops to 0 to 2 seconds.
        Assert.InRange(Prefs.getDiffOfScoreUpdateInSec(), 200 * 3600 - 2, 200 * 3600 + 2);
        Prefs.setSavedTimeForScoreUpdate();
        Assert.InRange(Prefs.getDiffOfScoreUpdateInSec(), 0, 2);
    }
}
