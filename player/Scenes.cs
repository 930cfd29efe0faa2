// The host's part in place of the scene files: registers every scene in build order, each creating
// in code the objects it holds, with the game's own components, their inspector fields filled,
// and blank placeholders for sprites, textures, clips and materials.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public const int levelCount = 24, carCount = 15;

    public static void Register()
    {
        Engine.AddScene("Splash", () => Add<SplashScreen>("SplashScreen"));
        Engine.AddScene("MainMenuHome", MainMenuHome);
        Engine.AddScene("CarShop", CarShop);
        Engine.AddScene("CarGarage", CarGarage);
        Engine.AddScene("HowToPlayScene", () => Add<Image>("HowToPlay"));
        Engine.AddScene("ElmevoToastScene", () => Add<ElmevoToastManager>("Toast").textToast = Label("ToastText"));
        Engine.AddScene("ElmevoInterimScene", Interim);
        Engine.AddScene("ElmevoDialogScene", Dialog);
        Engine.AddScene("UIScene", UIScene);
        for (int n = 1; n <= levelCount; n++) Engine.AddScene("Level-" + n, Level);
    }

    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, params Type[] components)
    {
        GameObject g = new GameObject(name, components);
        g.transform.SetParent(parent, false);
        g.transform.localPosition = new Vector3(x, y);
        return g;
    }

    static T Add<T>(string name, Transform parent = null) where T : Component => Obj(name, parent, 0, 0, typeof(T)).GetComponent<T>();

    static RectTransform Rect(string name, Transform parent, float x, params Type[] components) =>
        (RectTransform)Obj(name, parent, x, 0, components.Prepend(typeof(RectTransform)).ToArray()).transform;

    static Text Label(string name, Transform parent = null, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    static Button Btn(string name, Transform parent = null) => Obj(name, parent, 0, 0, typeof(Image), typeof(Button)).GetComponent<Button>();

    static T Blank<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

    static Sprite[] CarSprites() => Enumerable.Range(1, carCount).Select(n => Blank<Sprite>("car-" + n)).ToArray();

    static void MainMenuHome()
    {
        Add<DataPreferance>("DataPreferance");
        SoundManagerGame sound = Add<SoundManagerGame>("SoundManagerGame");
        sound.clipBgMusic = Blank<AudioClip>("music");
        sound.clipCollectCoin = Blank<AudioClip>("coin");
        sound.clipCollectEnergy = Blank<AudioClip>("fuel");
        sound.clipLowEnergy = Blank<AudioClip>("low fuel");
        sound.clipGameWin = Blank<AudioClip>("win");
        sound.clipGameLose = Blank<AudioClip>("lose");
        GameCarManager cars = Add<GameCarManager>("GameCarManager");
        cars.ShowCarArray = CarSprites();
        cars.PlayableCarArray = Enumerable.Range(1, carCount).Select(Car).ToArray();
        Add<ScoreServerManager>("ScoreServerManager");
        Add<AdsScriptUnity>("AdsScriptUnity");
        Add<AdsScriptAdMob>("AdsScriptAdMob");

        // The strip: the home panel at 0, then three panels of eight level tiles, a screen apart.
        HomeScrollManager scroll = Add<HomeScrollManager>("HomeScrollManager");
        scroll.scrollPanel = Rect("Strip", null, 0);
        scroll.center = Rect("Center", null, 0);
        scroll.btnHolderPanelArray = Enumerable.Range(0, 4).Select(i => Rect(i == 0 ? "HomePanel" : "LevelPanel-" + i, scroll.scrollPanel, i * Screen.width)).ToArray();
        scroll.SinLevelButton = LevelTile();
        scroll.matUnlockedShade = Blank<Material>("locked shade");

        Transform homePanel = scroll.btnHolderPanelArray[0];
        HomeObjectsManager home = Add<HomeObjectsManager>("HomeObjectsManager");
        home.homeTotalCoin = Label("HomeCoin", homePanel);
        home.btnPlay = Btn("Play", homePanel);
        home.btnGoSettings = Btn("Settings", homePanel);
        home.btnPlayingInstruc = Btn("HowToPlay", homePanel);
        home.CarShop = Btn("CarShop", homePanel);
        home.CarGarage = Btn("CarGarage", homePanel);
        Settings(Rect("SettingsPanel", scroll.scrollPanel, -Screen.width).gameObject.AddComponent<GameSettingsManager>());
    }

    static void Settings(GameSettingsManager settings)
    {
        Transform panel = settings.transform;
        settings.btnGameBgMusic = Btn("Music", panel);
        settings.imgBgMusicOff = Add<Image>("MusicOff", panel);
        settings.btnGameSFX = Btn("Effects", panel);
        settings.imgSFXoff = Add<Image>("EffectsOff", panel);
        settings.btnHowToPlay = Btn("SettingsHowToPlay", panel);
        settings.btnFbLike = Btn("FacebookLike", panel);
        settings.btnMoreGames = Btn("MoreGames", panel);
        settings.btnClose = Btn("Close", panel);
        settings.AdsDetails = Label("AdsDetails", panel);
        settings.panelVideoRedard = Obj("VideoRewardPanel", panel);
        settings.btnRewardedVideo = Btn("RewardedVideo", settings.panelVideoRedard.transform);
        settings.AdsTimeLeft = Label("AdsTimeLeft", settings.panelVideoRedard.transform);
        settings.panelPurchase = Obj("PurchasePanel", panel);
        settings.btnMakePurchase = Btn("MakePurchase", settings.panelPurchase.transform);
        settings.btnRestorePurchase = Btn("RestorePurchase", settings.panelPurchase.transform);
    }

    static GameObject LevelTile()
    {
        GameObject tile = Rect("LevelTile", null, 0, typeof(Image), typeof(Button), typeof(ButtonHomeLevels)).gameObject;
        ButtonHomeLevels parts = tile.GetComponent<ButtonHomeLevels>();
        parts.TextLevelNumber = Label("LevelNumber", tile.transform);
        parts.TextBestScore = Label("BestScore", tile.transform).gameObject;
        parts.BtnVideoUnlock = Btn("VideoUnlock", tile.transform).gameObject;
        parts.LockIcon = Add<Image>("LockIcon", tile.transform).gameObject;
        return Engine.Prefab(tile);
    }

    static GameObject CarTile()
    {
        GameObject tile = Rect("CarTile", null, 0, typeof(Image), typeof(Button), typeof(ButtonCarSelection)).gameObject;
        ButtonCarSelection parts = tile.GetComponent<ButtonCarSelection>();
        parts.TextCarNumber = Label("CarNumber", tile.transform);
        parts.TextUnlockValue = Label("Price", tile.transform);
        parts.CarImage = Add<Image>("CarImage", tile.transform).gameObject;
        parts.LockIcon = Add<Image>("LockIcon", tile.transform).gameObject;
        parts.ImageForShade = Add<Image>("Shade", tile.transform).gameObject;
        parts.BtnCoinUnlock = Btn("CoinUnlock", tile.transform).gameObject;
        parts.BtnVideoUnlock = Btn("VideoUnlock", tile.transform).gameObject;
        tile.SetActive(false);
        return Engine.Prefab(tile);
    }

    static void CarShop()
    {
        Add<DataPreferance>("DataPreferance");
        CarShopScrollManager shop = Add<CarShopScrollManager>("CarShopScrollManager");
        shop.scrollPanel = Rect("Strip", null, 0);
        shop.btnHolderPanel = Rect("CarPanel", shop.scrollPanel, 0, typeof(Image));
        shop.SingleCarButton = CarTile();
        shop.matUnlockedShade = Blank<Material>("locked shade");
        shop.CarImageArray_1 = CarSprites();
        shop.textAvailableCoin = Label("ShopCoin");
        shop.btnBack = Btn("Back");
    }

    static void CarGarage()
    {
        Add<DataPreferance>("DataPreferance");
        CarGarageManager garage = Add<CarGarageManager>("CarGarageManager");
        garage.carImage = Add<Image>("CarImage");
        garage.CarImageArray_2 = CarSprites();
        garage.availableCoin = Label("GarageCoin");
        garage.engineValue = Label("Engine");
        garage.engineCost = Label("EngineCost");
        garage.btnBuyEngine = Btn("BuyEngine");
        garage.tireValue = Label("Tire");
        garage.tireCost = Label("TireCost");
        garage.btnBuyTire = Btn("BuyTire");
        garage.suspensionValue = Label("Suspension");
        garage.suspensionCost = Label("SuspensionCost");
        garage.btnBuySuspension = Btn("BuySuspension");
        garage.btnBack = Btn("Back");
        garage.btnPlay = Btn("Play");
    }

    static void Interim()
    {
        ElmevoInterimManager interim = Add<ElmevoInterimManager>("Interim");
        interim.panelBG = Add<Image>("InterimPanel");
        interim.textInterim = Label("InterimText", interim.panelBG.transform);
    }

    static void Dialog()
    {
        ElmevoDialogManager dialog = Add<ElmevoDialogManager>("Dialog");
        dialog.textDialog = Label("DialogText");
        dialog.btnHome = Btn("Home");
        dialog.btnRetry = Btn("Retry");
    }

    static void UIScene()
    {
        UISceneManager ui = Add<UISceneManager>("UISceneManager");
        ui.textLevelNum = Label("LevelNumber");
        ui.bigAirTimeText = Label("BigAirTime", null, "Big air time +20").gameObject;
        ui.btnExit = Btn("Exit");
        ScoreAndCoinManager score = Add<ScoreAndCoinManager>("ScoreAndCoinManager");
        score.bestScore = Label("Time");
        score.totalCoin = Label("Coins");
        EnergyBarSlider fuel = Add<EnergyBarSlider>("EnergyBarSlider");
        fuel.lowEnergyText = Label("LowFuel", null, "Low fuel!").gameObject;
        fuel.mySlider = Add<Slider>("FuelSlider");
        Add<CarSliderManager>("CarSliderManager").carSlider = Add<Slider>("ProgressSlider");
    }

    // Every level: ground with a gap, three coins, fuel, the flag far off, camera and background.
    static void Level()
    {
        Add<DataPreferance>("DataPreferance");
        GameObject cam = Obj("Main Camera", null, 0, 1, typeof(Camera), typeof(SmoothCameraForCar));
        cam.tag = "MainCamera";
        Add<UISceneLoader>("UISceneLoader");
        Ground(-20, 80);
        Ground(180, 1200);
        GameObject burst = Engine.Prefab(Obj("Burst", null, 0, 0, typeof(ParticleSystem), typeof(BehaviourParticleSp)));
        foreach (int value in new[] { 1, 5, 10 })
        {
            GameObject coin = Obj("Coin", null, value * 3 + 10, 1, typeof(AudioSource), typeof(BoxCollider2D), typeof(BehaviourCoin));
            coin.tag = "tag_coinV" + value;
            coin.GetComponent<BehaviourCoin>().particleCollectCoin = burst;
        }
        Obj("Fuel", null, 400, 1, typeof(BoxCollider2D), typeof(BehaviourEnergy)).GetComponent<BehaviourEnergy>().particleCollectEnergy = burst;
        Obj("FinishingFlag", null, 1000, 2, typeof(BoxCollider2D), typeof(BehaviourFlag)).GetComponent<BoxCollider2D>().size = new Vector2(1, 4);
        GameObject background = Obj("Background", null, 0, 1, typeof(Renderer), typeof(SmoothCameraNiceLazy), typeof(BgElemOffsetScrolling));
        background.GetComponent<Renderer>().material = Blank<Material>("background");
        background.GetComponent<SmoothCameraNiceLazy>().target = cam.transform;
        background.GetComponent<BgElemOffsetScrolling>().BGCamera = cam.GetComponent<Camera>();
        background.GetComponent<BgElemOffsetScrolling>().isHorizontalScroll = true;
    }

    static void Ground(float from, float to)
    {
        GameObject ground = Obj("Ground", null, (from + to) / 2, -0.5f, typeof(BoxCollider2D));
        ground.GetComponent<BoxCollider2D>().size = new Vector2(to - from, 1);
        ground.tag = "tag_road";
        ground.layer = LayerMask.NameToLayer("myTerrain");
    }

    // A car: the body "MainCar" with its wheels' joints, ground check, dust, centre of mass and roof.
    static GameObject Car(int number)
    {
        GameObject root = Obj("Car-" + number);
        GameObject body = Obj("MainCar", root.transform, 0, 0, typeof(Rigidbody2D), typeof(BoxCollider2D),
            typeof(WheelJoint2D), typeof(WheelJoint2D), typeof(CarController), typeof(SoundManagerCar));
        body.tag = "tag_car";
        body.GetComponent<BoxCollider2D>().size = new Vector2(2, 1);
        CarController car = body.GetComponent<CarController>();
        car.torqueTarget = body.GetComponent<Rigidbody2D>();
        car.btnFFTexture = Blank<Texture>("pedal forward");
        car.btnBBTexture = Blank<Texture>("pedal backward");
        car.groundCheckPoint = Obj("GroundCheck", body.transform, 0, -1.2f).transform;
        car.particleClay = Obj("Dust", body.transform, -1, -0.5f, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        car.centerOfMass = Obj("CenterOfMass", body.transform, 0, -0.3f).transform;
        SoundManagerCar sound = body.GetComponent<SoundManagerCar>();
        sound.carRigidbody = car.torqueTarget;
        sound.clipEngineStart = Blank<AudioClip>("engine start");
        sound.clipEngineLoop = Blank<AudioClip>("engine");
        BoxCollider2D roof = Obj("Roof", body.transform, 0, 0.8f, typeof(BoxCollider2D), typeof(CarDownDetector)).GetComponent<BoxCollider2D>();
        roof.isTrigger = true;
        roof.size = new Vector2(1, 0.5f);
        return Engine.Prefab(root);
    }
}
