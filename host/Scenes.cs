// The engine's part: the game's scenes and assets, built in code as the editor would have saved them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using xLib.libAdvert;
using xLib.libAdvert.xEmptyAds;
using xLib.libAdvert.xGoogleAds;
using xLib.libAdvert.xUnityAds;
using xLib.OnEvent;

/// <summary>
/// The static fields are filled once by BuildAssets and read by the scene builders, so the asset
/// build must come before any scene is built. The exception is banner, which each BuildSingletons
/// call replaces; BannerOnStart then wires whichever banner the current scene made.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Both objects are made once and handed to MnAssets in every scene.
    /// </summary>
    static GameObject mainCamPrefab, bodyChildPrefab;
    /// <summary>
    /// The prefabs are kept in id order; their lengths size the garage's lock objects and its
    /// selection arguments.
    /// </summary>
    static GameObject[] cars, colors, wheels;
    static DB0 dbSaveAssetBody;
    static DBM0 dbBody, dbColor, dbWheel;
    static Sprite defaultSprite;
    static AudioMixer mixer;
    static AudioClip[] musics;
    static GoogleAdsBanner banner;
    /// <summary>
    /// This is the amount passed to ShowAdRewarded from the mission's video button.
    /// </summary>
    const int videoReward = 500;

    /// <summary>Makes the assets and adds the four scenes: 0 start, 1 Menu, 2 Garage, 3 Mission.</summary>
    public static void Setup()
    {
        Engine.Reset();
        Engine.BuildAssets(BuildAssets);
        // The order of the AddScene calls gives the level numbers used below: BuildStart and the
        // Menu loaders go to 1, and the mission loaders go to 3.
        Engine.AddScene("Start", BuildStart);
        Engine.AddScene("Menu", BuildMenu);
        Engine.AddScene("Garage", BuildGarage);
        Engine.AddScene("Mission", BuildMission);
    }

    // --------------------------------------------------------------------------------------------
    // Helpers

    static GameObject Go(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            // Passing worldPositionStays false keeps the child at its parent's origin, so
            // positions set afterwards are relative to the parent.
            go.transform.SetParent(parent, false);
        }
        // Activity is set after parenting. An object built inactive is inactive from the start,
        // and an active child still stays hidden in the hierarchy under an inactive parent.
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Each call makes a new GameObject carrying just this one component.
    /// </summary>
    static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        return Go(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// Every scene-wide manager below is made through this, so each carries the Singleton tag.
    /// </summary>
    static GameObject Tagged(string name)
    {
        GameObject go = Go(name);
        go.tag = "Singleton";
        return go;
    }

    static string DataUrl(string file)
    {
        // The path is built from the program's base directory and an Ads folder, with a fixed
        // query string appended.
        return "file://" + Path.Combine(AppContext.BaseDirectory, "Ads", file) + "?v=1";
    }

    static Texture2D Blank(int size)
    {
        // Only the side length and name are set.
        return new Texture2D(size, size) { name = "blank" };
    }

    /// <summary>A button of the screen: a tap calls method on target's object, with one of these arguments.</summary>
    static void Button(Component target, string method, params string[] arguments)
    {
        // No onClick list is set, so Commands.Click finds method by reflection on target's object
        // and converts the chosen argument. An empty argument list means the button takes no
        // argument.
        SceneButton button = target.gameObject.AddComponent<SceneButton>();
        button.method = method;
        button.arguments = arguments;
    }

    /// <summary>A button whose tap runs what the scene sets, in order: a fixed argument, or more than one call.</summary>
    static SceneButton Button(GameObject go, string method, params EventDelegate.Callback[] onClick)
    {
        SceneButton button = go.AddComponent<SceneButton>();
        button.method = method;
        // Each callback becomes one EventDelegate, run in list order on a tap. method is still
        // stored because Click selects buttons by it.
        button.onClick = onClick.Select(call => new EventDelegate(call)).ToList();
        // The button is returned so a caller can add arguments that tell several callback buttons
        // on one object apart, as Controls does for the steering wheel.
        return button;
    }

    /// <summary>A button that loads a level through MnLoader.</summary>
    static void Loader(string name, Transform parent, int level)
    {
        // LoadLevelNo is reached by reflection with no argument and uses the levelNo stored here.
        LoaderHelper loader = Add<LoaderHelper>(name, parent);
        loader.levelNo = level;
        Button(loader, "LoadLevelNo");
    }

    static xLib.xEventClass.EventUnity Event(UnityAction call)
    {
        var e = new xLib.xEventClass.EventUnity();
        // The call goes into the event's persistent listener list.
        e.eventClass.AddPersistentListener(call);
        return e;
    }

    /// <summary>A trigger that calls onEnter when the player's car drives into it.</summary>
    static void Zone(string name, Vector3 position, float radius, UnityAction onEnter)
    {
        OnTrigger zone = Add<OnTrigger>(name);
        zone.transform.position = position;
        zone.gameObject.AddComponent<SphereCollider>().radius = radius;
        zone.otherName = new string[0];
        // The zone filters by tag only: the name list is empty and the tag list holds Player,
        // which Car gives every car prefab.
        zone.otherTag = new[] { "Player" };
        zone.eventUnityEnter = Event(onEnter);
        // The exit event is empty but not null.
        zone.eventUnityExit = new xLib.xEventClass.EventUnity();
    }

    // --------------------------------------------------------------------------------------------
    // Assets: cars, colours, wheels, the camera and body child, placeholder art

    static void BuildAssets()
    {
        // This single 4 by 4 sprite, pivoted in the middle, serves as every default picture and
        // avatar below.
        defaultSprite = Sprite.Create(Blank(4), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
        mixer = new AudioMixer { name = "Mixer" };
        musics = new[] { new AudioClip { name = "Music0" }, new AudioClip { name = "Music1" } };

        // In each array, ids match positions from 0 upward, and the first entry costs 0.
        colors = new[] { Colour(0, "White", Color.white, 0), Colour(1, "Red", Color.red, 500), Colour(2, "Green", Color.green, 1000) };
        wheels = new[] { Wheel(0, "Street", 0), Wheel(1, "Sport", 800) };
        // power sets speed and acceleration directly and steerSpeed to 1 - power/2. For 0.3, 0.6
        // and 1 this gives 0.85, 0.7 and 0.5, so faster cars steer slower.
        cars = new[] { Car(0, "Hatch", 0, 0, 0.3f), Car(1, "Sedan", 3000, 0, 0.6f), Car(2, "Racer", 20000, 1, 1f) };

        // Each database holds every prefab's AssetMainM component in the same order as its array.
        dbBody = Db(cars);
        dbColor = Db(colors);
        dbWheel = Db(wheels);
        // The body save database starts with an empty asset array, not null.
        dbSaveAssetBody = ScriptableObject.CreateInstance<DB0>();
        dbSaveAssetBody.assets = new AssetMain[0];

        // The body child is a bare object with no components.
        bodyChildPrefab = Go("BodyChild");

        mainCamPrefab = BuildMainCam();
    }

    static DBM0 Db(GameObject[] prefabs)
    {
        DBM0 db = ScriptableObject.CreateInstance<DBM0>();
        db.assets = Array.ConvertAll(prefabs, p => p.GetComponent<AssetMainM>());
        return db;
    }

    static GameObject Colour(byte id, string name, Color color, int price)
    {
        AssetColor asset = Add<AssetColor>(name);
        asset.id = id;
        asset.assetName = name;
        asset.color = color;
        asset.price = price;
        return asset.gameObject;
    }

    static GameObject Wheel(byte id, string name, int price)
    {
        AssetWheel asset = Add<AssetWheel>(name);
        asset.id = id;
        asset.assetName = name;
        asset.price = price;
        return asset.gameObject;
    }

    /// <summary>A car prefab: its asset data, builder, effects, park sensor and speed effect.</summary>
    static GameObject Car(byte id, string name, int price, int tier, float power)
    {
        GameObject car = Go(name);
        // The Player tag is what every Zone reacts to.
        car.tag = "Player";
        AssetBody body = car.AddComponent<AssetBody>();
        body.id = id;
        body.assetName = name;
        body.price = price;
        body.tier = tier;
        body.speed = power;
        body.acceleration = power;
        body.steerSpeed = 1f - power / 2f;
        BuilderAll builder = car.AddComponent<BuilderAll>();
        // The car gets two part bytes, both zero, and a single white paint.
        builder.parts = new byte[2];
        builder.paints = new[] { Color.white };
        car.AddComponent<TransformEx>();
        car.AddComponent<SphereCollider>().radius = 1f;

        ParkSensor sensor = car.AddComponent<ParkSensor>();
        // ~0 sets every bit, so the mask covers all layers.
        sensor.mask = ~0;
        sensor.parkSensor = car.AddComponent<AudioSource>();
        // The sensors sit 2.5 units ahead of and behind the car's origin along local z.
        Transform front = Go("FrontSensor", car.transform).transform;
        front.localPosition = new Vector3(0, 0, 2.5f);
        Transform back = Go("BackSensor", car.transform).transform;
        back.localPosition = new Vector3(0, 0, -2.5f);
        // The back sensor is turned 180 degrees about y so that it faces backward.
        back.localEulerAngles = new Vector3(0, 180, 0);
        sensor.front = new[] { front };
        sensor.back = new[] { back };
        // EffectsBody shares the sensor configured just above.
        car.AddComponent<EffectsBody>().parkSensor = sensor;
        // BodyTrigger sits on its own child with its own radius 1 collider, separate from the
        // car's collider.
        Add<BodyTrigger>("BodyTrigger", car.transform).gameObject.AddComponent<SphereCollider>().radius = 1f;

        SpeedEffect speed = Add<SpeedEffect>("SpeedEffect", car.transform);
        // Each range gives a minimum and maximum for one axis; accMulti applies the same small
        // negative factor to all three axes.
        speed.rangeX = new Vector2(-0.2f, 0.2f);
        speed.rangeY = new Vector2(-0.2f, 0.2f);
        speed.rangeZ = new Vector2(-0.5f, 0.5f);
        speed.accMulti = new Vector3(-0.01f, -0.01f, -0.01f);
        return car;
    }

    /// <summary>MnAssets.mainCam: five view points, the camera with its collision probe, and the distance keeper.</summary>
    static GameObject BuildMainCam()
    {
        // The root starts inactive, so the whole camera tree under it is inactive until it is
        // activated.
        GameObject root = Go("MainCam", null, false);
        MnMainCam cam = root.AddComponent<MnMainCam>();
        string[] names = { "Outer", "Fly", "Inner", "Front", "Top" };
        // places[i] is the local position of points[i]: Outer behind and above, Fly higher and
        // further back, Inner near the origin, Front ahead and Top straight overhead.
        Vector3[] places = { new Vector3(0, 2, -6), new Vector3(0, 8, -8), new Vector3(0, 1, 0.2f), new Vector3(0, 1, 3), new Vector3(0, 15, 0) };
        cam.points = new Transform[5];
        cam.refGameObjects = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            cam.points[i] = Go(names[i], root.transform).transform;
            cam.points[i].localPosition = places[i];
        }
        // Only the Inner view, index 2, has a reference object, the hidden Dashboard; the other
        // four slots stay null.
        cam.refGameObjects[2] = Go("Dashboard", root.transform, false);
        cam.unparent = new Transform[0];
        cam.lerpTime = 0.2f;

        // The Camera object starts as a child of the Inner point.
        GameObject camera = Go("Camera", cam.points[2]);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        cam.mainCamObject = camera.transform;
        CameraCollision collision = camera.AddComponent<CameraCollision>();
        collision.mask = ~0;
        // The collision probe is a single child of the camera.
        collision.dirs = new[] { Go("Probe", camera.transform).transform };

        // SolidCam sits on the Outer point, index 0.
        SolidCam solid = cam.points[0].gameObject.AddComponent<SolidCam>();
        CamDistance distance = root.AddComponent<CamDistance>();
        distance.origin = root.transform;
        distance.target = Go("OuterAim", root.transform).transform;
        // The aim copies the Outer point's local position, while distance is a separate fixed
        // value of 6.
        distance.target.localPosition = places[0];
        distance.distance = 6f;
        distance.mask = ~0;
        distance.setDistance = new EventFloat();
        // Distance changes reach the Outer point's SolidCam through this persistent listener.
        distance.setDistance.AddPersistentListener(solid.SetDistance);
        Add<GpsArrow>("GpsArrow", root.transform).transform.localPosition = new Vector3(0, 2, 3);
        return root;
    }

    // --------------------------------------------------------------------------------------------
    // What every scene holds

    static void BuildSingletons(bool music)
    {
        // Every scene builds its own managers from scratch. music affects only MnSceneAudio.music,
        // which is false for the start scene and true for the others.
        MnPlayer player = Tagged("MnPlayer").AddComponent<MnPlayer>();
        player.savePlayer = new SavePlayer();
        player.saveProfile = new SaveProfile { pPicS = defaultSprite };
        player.saveMission = new SaveMission();

        MnAssets assets = Tagged("MnAssets").AddComponent<MnAssets>();
        assets.mainCam = mainCamPrefab;
        assets.bodyChild = bodyChildPrefab;
        assets.defaultSprite = defaultSprite;
        assets.questCharacterSprite = defaultSprite;
        assets.defaultTexture = defaultSprite.texture;
        assets.dbSaveAssetBody = dbSaveAssetBody;
        assets.dbBody = dbBody;
        assets.dbColor = dbColor;
        assets.dbWheel = dbWheel;

        MnPopup popup = Tagged("MnPopup").AddComponent<MnPopup>();
        // The popup body starts hidden, and its labels and cancel object are its children, so they
        // hide with it.
        popup.popup = Go("Popup", popup.transform, false);
        popup.headerLabel = Add<UILabel>("Header", popup.popup.transform);
        popup.infoLabel = Add<UILabel>("Info", popup.popup.transform);
        popup.acceptLabel = Add<UILabel>("AcceptLabel", popup.popup.transform);
        popup.cancelButton = Go("CancelButton", popup.popup.transform);
        // Both popup buttons are argument-free methods of MnPopup, found by reflection.
        Button(popup, "AcceptButton");
        Button(popup, "CancelButton");

        Tagged("MnActions").AddComponent<MnActions>();

        MnLoader loader = Tagged("MnLoader").AddComponent<MnLoader>();
        loader.loadAsync = true;
        // The loading screen starts hidden; its progress label and bar are its children.
        loader.uiLoading = Go("LoadingScreen", loader.transform, false);
        loader.label = Add<UILabel>("Progress", loader.uiLoading.transform);
        loader.sprite = Add<UISprite>("ProgressBar", loader.uiLoading.transform);

        MnApplication app = Tagged("MnApplication").AddComponent<MnApplication>();
        app.fullScreen = true;
        app.targetFPS = 60;
        Tagged("MnMixer").AddComponent<MnMixer>().audioMixer = mixer;

        MnGeneralAudio audio = Tagged("MnGeneralAudio").AddComponent<MnGeneralAudio>();
        audio.musics = musics;
        audio.musicSource = Source("MusicSource", audio.transform);
        audio.coinShot = Source("CoinShot", audio.transform);
        audio.coinLoop = Source("CoinLoop", audio.transform);
        audio.coinShot.source.clip = new AudioClip { name = "Coin" };
        audio.coinLoop.source.clip = new AudioClip { name = "CoinLoop" };

        MnSceneAudio sceneAudio = Tagged("MnSceneAudio").AddComponent<MnSceneAudio>();
        sceneAudio.music = music;
        sceneAudio.effects = true;

        Tagged("MnQuality").AddComponent<MnQuality>();
        Tagged("MnDebug").AddComponent<MnDebug>().debugMode = true;

        MnInput input = Tagged("MnInput").AddComponent<MnInput>();
        // The Gyro is added to the MnInput object itself and also referenced from input.gyro.
        input.gyro = input.gameObject.AddComponent<Gyro>();
        input.gyro.autoCalibrate = true;
        MnGyro mnGyro = Tagged("MnGyro").AddComponent<MnGyro>();
        mnGyro.sens = 1f;
        mnGyro.lerpSpeed = 10f;
        // LayoutSetup is left untagged, unlike the managers around it.
        Go("LayoutSetup").AddComponent<LayoutSetup>();

        Tagged("MnPurchase").AddComponent<MnPurchase>();
        MnStore store = Tagged("MnStore").AddComponent<MnStore>();
        store.uiStore = Go("UiStore", store.transform, false);
        store.uiAllVehicles = Go("UiAllVehicles", store.transform, false);
        // Both windows take "True" or "False", converted by Commands.Click to whatever parameter
        // type the method has.
        Button(store, "UiStore", "True", "False");
        Button(store, "UiAllVehicles", "True", "False");
        PurchaseButton cash = Add<PurchaseButton>("CashPack", store.uiStore.transform);
        cash.id = "Cash10000";
        cash.reward = 10000;
        cash.priceLabel = Add<UILabel>("Price", cash.transform);
        Button(cash, "TryPurchase");
        PurchaseButton all = Add<PurchaseButton>("AllVehicles", store.uiAllVehicles.transform);
        all.id = "AllVehicles";
        all.priceLabel = Add<UILabel>("Price", all.transform);
        all.onSuccess = new List<EventDelegate>();
        // On success, this entry calls UiAllVehicles(false) on the store manager.
        EventDelegate.Set(all.onSuccess, () => Singleton<MnStore>.ins.UiAllVehicles(false));
        Button(all, "TryPurchase");
        // The Restore object has no method of its own, so this is a callback button whose onClick
        // calls MnPurchase.
        Button(Go("Restore", store.uiStore.transform), "RestorePuchases", () => Singleton<MnPurchase>.ins.RestorePuchases());
        MnSettings settings = Tagged("MnSettings").AddComponent<MnSettings>();
        settings.uiSettings = Go("UiSettings", settings.transform, false);
        MnBarTop bar = Tagged("MnBarTop").AddComponent<MnBarTop>();
        bar.tweenAlpha = bar.gameObject.AddComponent<TweenAlpha>();
        bar.garageButton = Go("GarageButton", bar.transform);
        Tagged("MnSystemInfo").AddComponent<MnSystemInfo>().testDevices = new[] { "test-device" };

        MnIdPlatform ids = Tagged("MnIdPlatform").AddComponent<MnIdPlatform>();
        // Every id has the same value for Android, iOS and PC, and the two advert-order keys point
        // at one local XML file.
        ids.ids = new[]
        {
            Id("AdvertOrderInterstitial", DataUrl("AdvertOrder.xml")),
            Id("AdvertOrderRewarded", DataUrl("AdvertOrder.xml")),
            Id("GoogleInterstitial", "google-interstitial"),
            Id("GoogleRewarded", "google-rewarded"),
            Id("GoogleBanner", "google-banner"),
            Id("UnityVideo", "rewardedVideo"),
            Id("UnityGame", "unity-game")
        };
        Tagged("MnAdvertisement").AddComponent<MnAdvertisement>().urlPath = DataUrl("InfoAdvert.xml");

        MnAdvert advert = Tagged("MnAdvert").AddComponent<MnAdvert>();
        // The two slots differ only in name, key and which Google component they carry.
        advert.interstitial = Adverts("Interstitial", "AdvertOrderInterstitial", advert.transform, false);
        advert.rewarded = Adverts("Rewarded", "AdvertOrderRewarded", advert.transform, true);
        Tagged("MnUnityAds").AddComponent<MnUnityAds>().key = "UnityGame";
        // banner is reassigned in every scene, and BannerOnStart reads it afterwards.
        banner = Tagged("GoogleAdsBanner").AddComponent<GoogleAdsBanner>();
        banner.key = "GoogleBanner";
        banner.adPosition = GoogleMobileAds.Api.AdPosition.Bottom;
        // Every banner event gets an empty UnityEvent so listeners can be added later, as
        // BannerOnStart does with onLoad.
        banner.onLoad = new UnityEvent();
        banner.onLoadFail = new UnityEvent();
        banner.onShow = new UnityEvent();
        banner.onClose = new UnityEvent();
        banner.onClick = new UnityEvent();

        Tagged("MnUnity").AddComponent<MnUnity>();
        Tagged("MnUltimate").AddComponent<MnUltimate>();
        Tagged("MnFbAudience").AddComponent<MnFbAudience>();
        Tagged("MnFacebook").AddComponent<MnFacebook>();
        Tagged("MnGameService").AddComponent<MnGameService>();
        Tagged("MnAnalytics").AddComponent<MnAnalytics>();
        Tagged("MnOneSignal").AddComponent<MnOneSignal>();
    }

    static AudioSourceX Source(string name, Transform parent)
    {
        AudioSourceX source = Add<AudioSourceX>(name, parent);
        source.source = source.gameObject.AddComponent<AudioSource>();
        return source;
    }

    static IdPlatform Id(string key, string id)
    {
        return new IdPlatform { key = key, idAndroid = id, idIos = id, idPc = id };
    }

    /// <summary>One ad slot over the networks: 0 empty, 1 Google, 2 Unity video.</summary>
    static xAdvert Adverts(string name, string key, Transform parent, bool rewarded)
    {
        xAdvert slot = Add<xAdvert>(name, parent);
        slot.key = key;
        // The cast gives both branches the common type AdvertBase, so one key assignment serves
        // either component.
        AdvertBase google = rewarded
            ? (AdvertBase)Add<GoogleAdsRewarded>("GoogleAdsRewarded", slot.transform)
            : Add<GoogleAdsInterstitial>("GoogleAdsInterstitial", slot.transform);
        google.key = rewarded ? "GoogleRewarded" : "GoogleInterstitial";
        AdvertBase unity = Add<UnityAdsVideo>("UnityAdsVideo", slot.transform);
        unity.key = "UnityVideo";
        // The array index is the network number: 0 AdvertEmpty, 1 Google, 2 Unity video.
        slot.advert = new[] { Add<AdvertEmpty>("AdvertEmpty", slot.transform), google, unity };
        // The order starts with index 0 only, the empty advert.
        slot.indexOrder = new System.Collections.Generic.List<byte> { 0 };
        return slot;
    }

    // --------------------------------------------------------------------------------------------
    // Scenes

    /// <summary>The first scene: the singletons wake, then it goes on to the menu.</summary>
    static void BuildStart()
    {
        BuildSingletons(false);
        LoaderHelper next = Add<LoaderHelper>("Boot");
        next.levelNo = 1;
        // When the scene starts, OnStart_ calls LoadLevelNo with levelNo 1, so scene 0 moves on to
        // the menu without any command.
        next.gameObject.AddComponent<OnStart_>().eventUnity = Event(next.LoadLevelNo);
    }

    /// <summary>The banner loads when the scene starts and shows once loaded.</summary>
    static void BannerOnStart()
    {
        // The start hook goes on the banner's own object.
        banner.gameObject.AddComponent<OnStart_>().eventUnity = Event(banner.Load);
        // Show is added to onLoad, so showing follows a load rather than the scene start.
        banner.onLoad.AddPersistentListener(banner.Show);
    }

    static void BuildMenu()
    {
        // BuildSingletons runs first here because the buttons and settings below are placed on its
        // managers through Singleton lookups.
        BuildSingletons(true);
        MnMenu menu = Add<MnMenu>("MnMenu");
        menu.avatarPlayer = Add<UI2DSprite>("AvatarPlayer", menu.transform);
        menu.avatarCompany = Add<UI2DSprite>("AvatarCompany", menu.transform);
        BannerOnStart();
        Button(Singleton<MnGameService>.ins, "GameServiceLogin");
        Button(Singleton<MnLoader>.ins, "Quit");
        Button(Singleton<MnSettings>.ins, "UiSettings", "True", "False");

        // The settings controls sit under the hidden uiSettings object, so they hide with it.
        Transform ui = Singleton<MnSettings>.ins.uiSettings.transform;
        SettingsWindow window = Add<SettingsWindow>("SettingsWindow", ui);
        window.music = Toggle("Music", ui, window.Music);
        window.effects = Toggle("Effects", ui, window.Effects);
        window.facebook = Toggle("Facebook", ui, window.Facebook);
        // The camera choices follow the order of MnMainCam's points.
        window.cam = Choice("CamChoice", ui, window.Cam, "Outer", "Fly", "Inner", "Front", "Top");
        window.control = Choice("ControlChoice", ui, window.Control, "Gyro", "SteeringWheel", "Button", "Hardware");
        window.layout = Choice("LayoutChoice", ui, window.Layout, "Left", "Right");
        // The quality choices are the names QualitySettings reports.
        window.quality = Choice("QualityChoice", ui, window.Quality, QualitySettings.names);
        Button(window, "ResetGame");

        // The garage is loaded by name and the mission by number 3.
        LoaderHelper toGarage = Add<LoaderHelper>("ToGarage");
        toGarage.levelName = "Garage";
        Button(toGarage, "LoadLevelName");
        Loader("ToMission", null, 3);
    }

    static ToggleObjects Toggle(string name, Transform parent, EventDelegate.Callback onChange)
    {
        ToggleObjects toggle = Add<ToggleObjects>(name, parent);
        // The On and Off children are made active; the toggle itself decides which shows.
        toggle.on = Go("On", toggle.transform);
        toggle.off = Go("Off", toggle.transform);
        EventDelegate.Set(toggle.onChange, onChange);
        Button(toggle, "Toggle");
        return toggle;
    }

    static UIPopupHelper Choice(string name, Transform parent, EventDelegate.Callback onChange, params string[] values)
    {
        UIPopupHelper choice = Add<UIPopupHelper>(name, parent);
        EventDelegate.Set(choice.onChange, onChange);
        // Every value becomes an accepted argument of Select, so a choice is picked by its text,
        // such as "click LayoutChoice Select Right".
        Button(choice, "Select", values);
        return choice;
    }

    static void BuildGarage()
    {
        BuildSingletons(true);
        MnGarageUI garage = Add<MnGarageUI>("MnGarageUI");
        garage.spawnPoint = Go("SpawnPoint").transform;
        garage.priceLabel = Add<UILabel>("PriceLabel", garage.transform);
        garage.refBodyUnlocked = Go("BodyUnlocked", garage.transform);
        garage.refSelectButton = Go("SelectButton", garage.transform);
        garage.scrollMenu = Add<UIScrollView>("ScrollMenu", garage.transform);
        garage.repairButtons = Go("RepairButtons", garage.scrollMenu.transform);
        garage.wheelButtons = Add<WheelSelect>("WheelButtons", garage.scrollMenu.transform);
        // There is one lock object per wheel and per colour, named Lock0 upward, so the counts
        // follow the asset arrays.
        garage.wheelButtons.locks = Locks(garage.wheelButtons.transform, wheels.Length);
        garage.colorButtons = Add<ColorSelect>("ColorButtons", garage.scrollMenu.transform);
        garage.colorButtons.locks = Locks(garage.colorButtons.transform, colors.Length);
        // SwapCar accepts steps of 1 or -1.
        Button(garage, "SwapCar", "1", "-1");
        foreach (string method in new[] { "BuyButtonClick", "SelectButtonClick", "ColorShop", "WheelShop", "RepairShop", "FuelButton", "RepairButton" })
        {
            Button(garage, method);
        }
        // Ids gives the text "0" up to count - 1, which matches the asset ids; two wheels give "0"
        // and "1".
        Button(garage.wheelButtons, "SelectWheel", Ids(wheels.Length));
        Button(garage.colorButtons, "SelectColor", Ids(colors.Length));
        BannerOnStart();

        // The chained assignment stores the panel in the garage and in a local for filling.
        PowersPanel powers = garage.powersPanel = Add<PowersPanel>("PowersPanel", garage.transform);
        powers.infos = new[] { Add<UILabel>("CarName", powers.transform) };
        powers.sprites = new[] { Add<UISprite>("SpeedBar", powers.transform), Add<UISprite>("AccelerationBar", powers.transform), Add<UISprite>("SteerBar", powers.transform) };
        powers.labels = new[] { Add<UILabel>("Speed", powers.transform), Add<UILabel>("Acceleration", powers.transform), Add<UILabel>("Steer", powers.transform) };
        powers.licences = new[] { Go("LicenceB", powers.transform), Go("LicenceA", powers.transform) };

        StatusPanel status = garage.statusPanel = Add<StatusPanel>("StatusPanel", garage.transform);
        status.sprites = new[] { Add<UISprite>("DamageBar", status.transform), Add<UISprite>("FuelBar", status.transform) };
        // The colours pair with the sprites by index: red for damage, green for fuel.
        status.colors = new[] { Color.red, Color.green };

        garage.cam = Add<RotateTarget>("GarageCam");
        garage.panelAlpha = garage.gameObject.AddComponent<TweenAlpha>();
        Go("PanelsAlpha").AddComponent<PanelsAlpha>();
    }

    static string[] Ids(int count)
    {
        var ids = new string[count];
        for (int i = 0; i < count; i++)
        {
            ids[i] = i.ToString();
        }
        return ids;
    }

    static GameObject[] Locks(Transform parent, int count)
    {
        var locks = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            locks[i] = Go("Lock" + i, parent);
        }
        return locks;
    }

    static void BuildMission()
    {
        BuildSingletons(true);
        MnScene scene = Add<MnScene>("MnScene");
        // The three mission objects start hidden.
        scene.mission = new[] { Go("Mission0", null, false), Go("Mission1", null, false), Go("Mission2", null, false) };
        MnMission mission = Add<MnMission>("MnMission");
        mission.spawnPoint = Go("SpawnPoint").transform;

        MnGPS gps = Add<MnGPS>("MnGPS");
        gps.points = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject point = Go("GpsPoint" + i);
            point.tag = "gpsPoint";
            // The GPS points lie on the z axis at 50, 100 and 150, each tagged gpsPoint with a
            // radius 3 collider.
            point.transform.position = new Vector3(0, 0, 50 * (i + 1));
            point.AddComponent<SphereCollider>().radius = 3f;
            gps.points[i] = point.transform;
        }

        // Both markers are turned 180 degrees, facing along -z.
        Marker("StopObj", new Vector3(0, 0, 20), 180f);
        Marker("WayObj", new Vector3(5, 0, 30), 180f);

        MnScorePanel score = Add<MnScorePanel>("MnScorePanel");
        // Finish lies at z 160, past the last GPS point, and Fail lies off to the side at x -20.
        // Each calls a MnScorePanel method when a Player car enters.
        Zone("Finish", new Vector3(0, 0, 160), 5f, score.SetWinPanel);
        Zone("Fail", new Vector3(-20, 0, 100), 5f, score.SetLosePanel);
        score.demoPanel = Go("DemoPanel", score.transform, false);
        score.losePanel = Go("LosePanel", score.transform, false);
        score.winPanel = Go("WinPanel", score.transform, false);
        score.characterSprites = new[] { Add<UI2DSprite>("Character", score.transform) };
        Transform win = score.winPanel.transform;
        score.baseReward = Add<UILabel>("BaseReward", win);
        score.timeLabel = Add<UILabel>("Time", win);
        score.timeReward = Add<UILabel>("TimeReward", win);
        score.penaltyLabel = Add<UILabel>("Penalty", win);
        score.penaltyPrice = Add<UILabel>("PenaltyPrice", win);
        score.totalReward = Add<UILabel>("TotalReward", win);
        score.totalScore = Add<UILabel>("TotalScore", win);
        // The video button starts hidden inside the win panel.
        score.videoButton = Go("VideoButton", win, false);
        Button(score.videoButton, "ShowAdRewarded", () => Singleton<MnUnity>.ins.ShowAdRewarded(videoReward));
        score.shareButton = Go("ShareButton", win, false);
        score.buttonsMenu = Go("ButtonsMenu", score.transform, false);
        // The menu buttons, lose panel and demo panel each get a Menu loader to level 1 and a
        // Retry loader to level 3, which reloads the mission.
        foreach (GameObject panel in new[] { score.buttonsMenu, score.losePanel, score.demoPanel })
        {
            Loader("Menu", panel.transform, 1);
            Loader("Retry", panel.transform, 3);
        }

        MnControlUI control = Add<MnControlUI>("MnControlUI");
        control.controlUI = Go("ControlUI", control.transform);
        control.pauseUI = Go("PauseUI", control.transform, false);
        MnAdvertisement advertisement = Singleton<MnAdvertisement>.ins;
        // When the manager starts, it calls LoadInterstitialAdLate with 1.
        advertisement.gameObject.AddComponent<OnStart_>().eventUnity = Event(() => advertisement.LoadInterstitialAdLate(1f));
        // A pause tap runs two calls in order, control.PauseButton then ShowInterstitialAd, while
        // Resume runs only PauseButton.
        Button(Go("PauseButton", control.controlUI.transform), "PauseButton", control.PauseButton, advertisement.ShowInterstitialAd);
        Button(Go("Resume", control.pauseUI.transform), "PauseButton", control.PauseButton);
        Loader("Menu", control.pauseUI.transform, 1);
        Controls("LayoutLeft", control.controlUI.transform, "Left");
        Controls("LayoutRight", control.controlUI.transform, "Right");
        // The camera switches to whatever NextCam returns.
        Button(Go("CamButton", control.controlUI.transform), "ChangeCam", () => Singleton<MnMainCam>.ins.ChangeCam(Singleton<MnMainCam>.ins.NextCam()));
        SensorUI sensorUI = Add<SensorUI>("SensorUI", control.controlUI.transform);
        sensorUI.colors = new[] { Color.red, Color.green };
        sensorUI.sensors = new[] { Add<UISprite>("SensorFront", sensorUI.transform), Add<UISprite>("SensorBack", sensorUI.transform) };
        Add<MnAvatar>("MnAvatar");

        GameObject walker = Go("Pedestrian");
        walker.transform.position = new Vector3(10, 0, 10);
        walker.AddComponent<Animator>();
        walker.AddComponent<Rigidbody>();
        TSTrafficAI ai = walker.AddComponent<TSTrafficAI>();
        ai.steering = 0.5f;
        ai.throttle = 0.6f;
        walker.AddComponent<PedestrianController>();

        Add<PassengerTarget>("PassengerTarget").gameObject.AddComponent<SphereCollider>();
        GameObject passenger = Go("Passenger");
        passenger.transform.position = new Vector3(-5, 0, 5);
        passenger.AddComponent<Animator>();
        passenger.AddComponent<SphereCollider>();
        PassengerTargetFollow follow = passenger.AddComponent<PassengerTargetFollow>();
        // The follower starts disabled, and the PassengerStop zone calls its Walk when a Player
        // car enters.
        follow.enabled = false;
        Zone("PassengerStop", new Vector3(-3, 0, 8), 3f, follow.Walk);

        GameObject traffic = Go("TrafficCar");
        traffic.transform.position = new Vector3(-3, 0, 40);
        traffic.AddComponent<TrafficOptimizer>();
        traffic.AddComponent<EffectsBody>();
        GameObject trafficBody = Go("TrafficBody", traffic.transform);
        // Only the body child carries the TrafficCar tag and the trigger parts; the parent holds
        // the optimiser, effects and anti-roll bar.
        trafficBody.tag = "TrafficCar";
        trafficBody.AddComponent<SphereCollider>().radius = 1f;
        trafficBody.AddComponent<BodyTrigger>();
        TSAntiRollBar antiRoll = traffic.AddComponent<TSAntiRollBar>();
        antiRoll.wheel1 = Add<TSSimpleCar_Wheel>("WheelLeft", traffic.transform);
        antiRoll.wheel2 = Add<TSSimpleCar_Wheel>("WheelRight", traffic.transform);
        Add<SpawnDestroyer>("SpawnDestroyer").gameObject.AddComponent<SphereCollider>().radius = 4f;
        SpawnerHelper spawner = Add<SpawnerHelper>("SpawnerHelper");
        spawner.tsTrafficSpawner = spawner.gameObject.AddComponent<TSTrafficSpawner>();
        // SetAmount accepts 0, 10 or 20, and SetRefreshTime accepts 1 or 5.
        Button(spawner, "SetAmount", "0", "10", "20");
        Button(spawner, "SetRefreshTime", "1", "5");
        Button(spawner, "ResetPos");

        FlareAngle flare = Add<FlareAngle>("Flare");
        flare.flare = flare.gameObject.AddComponent<LensFlare>();
        flare.minDot = 0.5f;
        flare.transform.position = new Vector3(0, 10, 200);
        // The flare sits high and far ahead at z 200 and is turned to look at the origin.
        flare.transform.LookAt(Vector3.zero);
    }

    /// <summary>
    /// The on-screen controls of one layout; the steering buttons show only for the Button control,
    /// the steering wheel, held where it is turned, only for the SteeringWheel control.
    /// </summary>
    static void Controls(string name, Transform parent, string layout)
    {
        Transform side = Go(name, parent).transform;
        // The side listens for Layout with its own name; inside it, the direction buttons listen
        // for Control with Button and the wheel for Control with SteeringWheel.
        Listener(side.gameObject, "Layout", layout);
        ButtonDir dir = Add<ButtonDir>("ButtonDir", side);
        dir.speed = 2f;
        Listener(dir.gameObject, "Control", "Button");
        // The direction buttons take -1, 0 or 1 as text, converted by Click.
        Button(dir, "SetHorizontal", "-1", "0", "1");
        GameObject wheel = Go("SteeringWheel", side);
        Listener(wheel, "Control", "SteeringWheel");
        // Each angle adds its own callback button to the same wheel object, all with method
        // SetHorizontal. Because Click matches the argument before running onClick, the angle text
        // picks which callback runs.
        foreach (string angle in new[] { "-1", "-0.5", "0", "0.5", "1" })
        {
            // The angle is parsed once per loop pass, so each closure holds its own value.
            float value = float.Parse(angle, CultureInfo.InvariantCulture);
            Button(wheel, "SetHorizontal", () => Singleton<MnInput>.ins.SetHorizontal(value)).arguments = new[] { angle };
        }
        InputCor pedals = Add<InputCor>("InputCor", side);
        // Gas takes 0 or 1, and direction takes 0, 0.5 or 1.
        Button(pedals, "SetGas", "0", "1");
        Button(pedals, "SetDir", "0", "0.5", "1");
    }

    static void Listener(GameObject go, string message, string choice)
    {
        LayoutListener listener = go.AddComponent<LayoutListener>();
        listener.message = message;
        listener.choice = choice;
    }

    static void Marker(string name, Vector3 position, float yaw)
    {
        GameObject marker = Go(name);
        marker.transform.position = position;
        marker.transform.localEulerAngles = new Vector3(0, yaw, 0);
        // Each marker gets a radius 2 sphere collider at its place.
        marker.AddComponent<SphereCollider>().radius = 2f;
    }
}
