// One test per job of JOBS.md, through the host's scenes as the player plays them.
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test gets a fresh saves folder and the static state reset by GameTest, and runs alone since
/// parallel runs are off; the levels used are 0, which moves on to the Menu by itself, 1 the Menu,
/// 2 the Garage and 3 the Mission.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void Job01_SavesSurviveARestart()
    {
        Run(0);
        // Twenty frames give level 0 time to pass to the Menu and to make a first-run player with
        // the default name prefix, cash, language and quality.
        Step(20);
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.StartsWith("GS", Player.pName);
        Assert.Equal(5000, Player.cash);
        Assert.Equal("English", Localization.language);
        Assert.Equal("High", Player.quality);
        // Quality "High" is level 2 of QualitySettings, as the Medium = 1 and Low = 0 checks in
        // Job07 also show.
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        string name = Player.pName;
        Player.cash = 1234;
        // Only car 1 is written out; car 2 is never saved, so after the restart it must come back
        // with the default full tank of 1.
        CarSave(1).fuel = 0.5f;
        CarSave(1).Save();
        Engine.Quit();
        Player.cash = 0; // the ended run's memory is gone; only the saves remain

        // The new run uses the same saves folder, so every value checked below can only have come
        // from disk.
        Run(1);
        Assert.Equal(name, Player.pName);
        Assert.Equal(1234, Player.cash);
        Assert.Equal(0.5f, CarSave(1).fuel);
        Assert.Equal(1f, CarSave(2).fuel);
    }

    [Fact]
    public void Job02_MoneyAddsRefusesAndKeepsBestScores()
    {
        Run(2);
        // 5000 + 300 = 5300, and the popup reports the gain.
        Assert.True(Singleton<MnPlayer>.ins.AddMoney(300, true));
        Assert.Equal(5300, Player.cash);
        Assert.Equal("+$300", Popup.infoLabel.text);
        Assert.Equal("Money Added", Popup.headerLabel.text);

        // 5300 − 6000 would leave −700, so the spend is refused, cash stays and the popup offers
        // the store instead.
        Assert.False(Singleton<MnPlayer>.ins.AddMoney(-6000));
        Assert.Equal(5300, Player.cash);
        Assert.Equal("You don't have enough cash.", Popup.infoLabel.text);
        Assert.Equal("Store", Popup.acceptLabel.text);
        Click("MnPopup", "AcceptButton");
        Assert.False(Shown("Popup"));
        Assert.True(Shown("CashPack")); // the garage's store holds its packs
        // Reaching exactly 0 passes, so only a result below zero is refused; reading a fresh
        // SavePlayer shows the spend was saved at once.
        Assert.True(Singleton<MnPlayer>.ins.AddMoney(-5300)); // spending all of it is allowed
        Assert.Equal(0, new SavePlayer().Load().cash);

        // Each score adds to totalScore (100 + 40 = 140) while the mission's saved score keeps the
        // higher one, 100.
        Singleton<MnPlayer>.ins.SetLeaderboard(2, 100);
        Singleton<MnPlayer>.ins.SetLeaderboard(2, 40);
        Assert.Equal(140, Player.totalScore);
        Assert.Equal(100, new SaveMission().Load().score[2]);
        Assert.Equal(140, new SavePlayer().Load().totalScore);
    }

    [Fact]
    public void Job03_GarageCyclesCarsAndUnlocksThem()
    {
        Run(2);
        Assert.Equal("Hatch", Text("CarName"));
        Assert.True(Shown("SelectButton"));
        // SwapCar steps through three cars and wraps: Hatch, Sedan, then the third, which shows a
        // licence, back to Hatch; −1 from Hatch wraps to Racer, the third.
        Click("MnGarageUI", "SwapCar", "1");
        Assert.Equal("Sedan", Text("CarName"));
        // Sedan is not owned, so its price shows instead of the unlocked mark.
        Assert.Equal("3000", Text("PriceLabel"));
        Assert.False(Shown("BodyUnlocked"));
        Assert.Equal(1f, Find<UISprite>("FuelBar").fillAmount);
        Click("MnGarageUI", "SwapCar", "1");
        Assert.True(Shown("LicenceA"));
        Click("MnGarageUI", "SwapCar", "1");
        Assert.Equal("Hatch", Text("CarName"));
        Click("MnGarageUI", "SwapCar", "-1");
        Assert.Equal("Racer", Text("CarName"));

        // Stepping back from Racer lands on Sedan, index 1, which the premium now counts as
        // unlocked, and lastCar moves to it.
        Player.premium = 1; // tier 0 cars are below a premium of 1
        Click("MnGarageUI", "SwapCar", "-1");
        Assert.True(Shown("BodyUnlocked"));
        Assert.Equal(1, Player.lastCar);

        Singleton<MnAssets>.ins.saveAssetBodyCur.fuel = 0;
        // An empty tank refuses the select with a popup; accepting it keeps the player in the
        // Garage, as the 15 frames show.
        Click("MnGarageUI", "SelectButtonClick");
        Assert.StartsWith("Your vehicle ran out of fuel.", Popup.infoLabel.text);
        Click("MnPopup", "AcceptButton");
        Step(15);
        Assert.Equal("Garage", Application.loadedLevelName);
        Player.premium = 1;
        Click("MnGarageUI", "SwapCar", "1");
        Click("MnGarageUI", "SelectButtonClick");
        Step(15);
        Assert.Equal("Menu", Application.loadedLevelName);
        // A fresh load checks that the chosen car was written to the saves, not only held in
        // memory.
        Assert.Equal(1, new SavePlayer().Load().lastCar);
    }

    [Fact]
    public void Job04_BuyingACarAndAPaintChargesAndKeepsThem()
    {
        Run(2);
        Click("MnGarageUI", "SwapCar", "1");
        // Sedan costs 3000, so 5000 − 3000 = 2000; ownership is read back from the car's own save.
        Click("MnGarageUI", "BuyButtonClick");
        Assert.Equal(2000, Player.cash);
        Assert.True(Shown("BodyUnlocked"));
        Assert.True(new SaveAssetBody { id = 1 }.Load().owned);

        Click("MnGarageUI", "ColorShop");
        Assert.True(Shown("ColorButtons/Lock1"));
        // Paint 1 is red and locked; choosing it sets lastPrice to 500, and buying takes 2000 −
        // 500 = 1500.
        Click("ColorButtons", "SelectColor", "1");
        Assert.Equal(500, Singleton<MnGarageUI>.ins.lastPrice);
        Click("MnGarageUI", "BuyButtonClick");
        Assert.Equal(1500, Player.cash);
        SaveAssetBody saved = new SaveAssetBody { id = 1 }.Load();
        // Buying marks the paint owned and also makes it the car's last colour.
        Assert.True(saved.paints[1]);
        Assert.Equal(1, saved.lastColor);
        Assert.Equal(Color.red, Singleton<MnGarageUI>.ins.builderAll.paints[0]);
    }

    [Fact]
    public void Job05_AWheelIsPreviewedBoughtKeptAndWornInTheMission()
    {
        Run(2);
        Click("MnGarageUI", "WheelShop");
        Assert.True(Shown("WheelButtons"));
        Assert.False(Shown("ColorButtons"));
        // Choosing wheel 1 fits it to the garage model (parts[1]) but not to the saved car, whose
        // lastWheel stays 0, and hides Select while its price of 800 is shown.
        Click("WheelButtons", "SelectWheel", "1");
        Assert.Equal(1, Singleton<MnGarageUI>.ins.builderAll.parts[1]);
        Assert.False(Shown("SelectButton"));
        Assert.Equal(0, Singleton<MnAssets>.ins.saveAssetBodyCur.lastWheel);
        Assert.Equal("800", Text("PriceLabel"));

        Click("MnGarageUI", "BuyButtonClick");
        // 5000 − 800 = 4200; the wheel's lock goes and lastWheel becomes 1.
        Assert.Equal(4200, Player.cash);
        Assert.False(Shown("WheelButtons/Lock1"));
        Assert.Equal(1, Singleton<MnAssets>.ins.saveAssetBodyCur.lastWheel);
        Click("MnGarageUI", "ColorShop");
        Click("ColorButtons", "SelectColor", "2"); // an unowned paint is only previewed
        Assert.Equal(Color.green, Singleton<MnGarageUI>.ins.builderAll.paints[0]);
        Click("MnGarageUI", "SelectButtonClick");
        Step(15);

        // The mission builds the car from its saves, so it wears the bought wheel but white paint,
        // not the green that was only previewed.
        Engine.LoadLevel(3);
        Step();
        BuilderAll car = Singleton<MnAvatar>.ins.car.GetComponent<BuilderAll>();
        Assert.Equal(1, car.parts[1]);
        Assert.Equal(Color.white, car.paints[0]);
    }

    [Fact]
    public void Job06_FuelAndRepairChargeAndFill()
    {
        Run(2);
        SaveAssetBody car = Singleton<MnAssets>.ins.saveAssetBodyCur;
        // Both fields are set in memory only; the fuel and repair buttons must save them, as the
        // loads below show.
        car.fuel = 0.2f;
        car.damage = 0.3f;
        // Filling from 0.2 costs 200 here (5000 → 4800), and the tank is saved full at 1.
        Click("MnGarageUI", "FuelButton");
        Assert.Equal(4800, Player.cash);
        Assert.Equal(1f, new SaveAssetBody { id = 0 }.Load().fuel);
        // The damage bar shows the field as it is, so 1 means fully repaired: the repair costs
        // 1000 (4800 → 3800) and sets it to 1.
        Assert.Equal(0.3f, Find<UISprite>("DamageBar").fillAmount);
        Click("MnGarageUI", "RepairButton");
        Assert.Equal(3800, Player.cash);
        Assert.Equal(1f, Find<UISprite>("DamageBar").fillAmount);
        Assert.Equal(1f, new SaveAssetBody { id = 0 }.Load().damage);
    }

    /// <summary>
    /// The mixer's value, or −100 when GetFloat reports the parameter unset, which Job17 reads as
    /// cleared.
    /// </summary>
    static float Mixer(string name)
    {
        return Singleton<MnMixer>.ins.audioMixer.GetFloat(name, out float value) ? value : -100;
    }

    [Fact]
    public void Job07_SettingsApplyAndSaveAndResetWipes()
    {
        Run(1);
        Click("MnSettings", "UiSettings", "True");
        // Turning music and effects off sets both mixer values to −80 and disables the music
        // source.
        Click("Music", "Toggle");
        Click("Effects", "Toggle");
        Assert.Equal(-80, Mixer("music"));
        Assert.Equal(-80, Mixer("effects"));
        Assert.False(Find<AudioSourceX>("MusicSource").enabled);
        Click("CamChoice", "Select", "Top");
        Click("ControlChoice", "Select", "Hardware");
        // Each choice is saved as it is made, with no explicit save, as the fresh load shows.
        SavePlayer saved = new SavePlayer().Load();
        Assert.False(saved.music || saved.effects);
        Assert.Equal("Top", saved.cam);
        Assert.Equal("Hardware", saved.control);

        // A quality pick is applied at once with a confirm popup: cancelling puts back level 2 and
        // the High choice, accepting keeps Medium (1) and saves it.
        Click("QualityChoice", "Select", "Low");
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Click("MnPopup", "CancelButton");
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.Equal("High", Find<UIPopupHelper>("QualityChoice").value);
        Click("QualityChoice", "Select", "Medium");
        Click("MnPopup", "AcceptButton");
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.Equal("Medium", new SavePlayer().Load().quality);

        Click("Facebook", "Toggle");
        Assert.True(Singleton<MnPlayer>.ins.saveProfile.fbLog);

        // Cash is saved as 99 so the reset is seen wiping a non-default save: afterwards the Menu
        // is loaded with default cash 5000, camera Inner, Facebook logged out and the QualitySet
        // pref at 0.
        Player.cash = 99;
        Player.Save();
        Click("SettingsWindow", "ResetGame");
        Assert.Equal("All save files will be removed, are you sure?", Popup.infoLabel.text);
        Click("MnPopup", "AcceptButton");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(5000, Player.cash);
        Assert.Equal("Inner", Player.cam);
        Assert.False(Singleton<MnPlayer>.ins.saveProfile.fbLog);
        Assert.Equal(0, PlayerPrefs.GetInt("QualitySet"));
    }

    /// <summary>Picks a settings choice in the menu, then starts the mission.</summary>
    static MnInput Choose(string choice, string value)
    {
        // Each call reloads the Menu and then the Mission, so the MnInput returned is the new
        // scene's, and the choice can reach it only through the saves.
        Engine.LoadLevel(1);
        Step();
        Click("MnSettings", "UiSettings", "True");
        Click(choice, "Select", value);
        Engine.LoadLevel(3);
        Step();
        return Singleton<MnInput>.ins;
    }

    [Fact]
    public void Job08_ControlsFollowTheChosenTypeAndLayout()
    {
        Run(3);
        MnInput input = Singleton<MnInput>.ins;
        Assert.Equal(InputType.gyro, input.inputType); // the default control is Gyro
        Assert.False(Shown("ButtonDir"));
        Assert.False(Shown("SteeringWheel"));
        // A tilt of 0.4 on x reaches horizontal 0.4 only after 50 frames, so the gyro input is
        // smoothed; the gyro's curAc ends with length 1 though the tilt vector is 0.4 long.
        Input.acceleration = new Vector3(0.4f, 0, 0);
        Step(50);
        Assert.Equal(0.4f, input.horizontal, 2);
        Assert.Equal(1f, Singleton<MnGyro>.ins.curAc.magnitude, 3);

        input = Choose("ControlChoice", "Hardware");
        Assert.False(Shown("ButtonDir"));
        // Hardware reads the axes in the same frame, with no smoothing.
        Input.SetAxis("Horizontal", -0.5f);
        Input.SetAxis("Vertical", 1f);
        Step();
        Assert.Equal(-0.5f, input.horizontal);
        Assert.Equal(1f, input.vertical);
        // SetDir picks the gear: 1 gives gear 1 and 0.5 gives gear 0.
        Click("InputCor", "SetDir", "1");
        Assert.Equal(1, input.gear);
        Click("InputCor", "SetDir", "0.5");
        Assert.Equal(0, input.gear);

        // Control and layout are two separate choices, each saved, so the layout call keeps the
        // Button control.
        Choose("ControlChoice", "Button");
        input = Choose("LayoutChoice", "Right");
        Assert.True(Shown("LayoutRight"));
        Assert.False(Shown("LayoutLeft"));
        Assert.False(Shown("SteeringWheel"));
        // The button value ramps: 0.4 after ten frames held, and 0.04 three frames after release,
        // not a jump to 0.
        Click("ButtonDir", "SetHorizontal", "1");
        Step(10);
        Assert.Equal(0.4f, input.horizontal, 3);
        Click("ButtonDir", "SetHorizontal", "0");
        Step(3);
        Assert.Equal(0.04f, input.horizontal, 3);
        Click("InputCor", "SetGas", "1");
        Step();
        Assert.Equal(1f, input.vertical);

        input = Choose("ControlChoice", "SteeringWheel");
        Assert.False(Shown("ButtonDir"));
        Click("SteeringWheel", "SetHorizontal", "-0.5");
        Step(2);
        Assert.Equal(-0.5f, input.horizontal); // held where it is turned
    }

    [Fact]
    public void Job09_TheMissionSpawnsTheCarAndCountsOnlyItsOffences()
    {
        Run(1);
        // Mission 1 comes from GameTest's Mission(1, 30, 500, 10); lastColor 2 saved for car 0
        // must appear as green on the spawned car.
        CarSave(0).lastColor = 2;
        CarSave(0).Save();
        Engine.LoadLevel(3);
        Step();
        Assert.True(Shown("Mission1"));
        Assert.False(Shown("Mission0"));
        GameObject car = Singleton<MnAvatar>.ins.car;
        // The car spawns on SpawnPoint, with the camera and the body child parented to it.
        Assert.Equal(Find("SpawnPoint").transform.position, car.transform.position);
        Assert.Equal(Color.green, car.GetComponent<BuilderAll>().paints[0]);
        Assert.Same(car.transform, Singleton<MnMainCam>.ins.transform.parent);
        Assert.Same(car.transform, Find("BodyChild(Clone)").transform.parent);
        GameObject body = Find("BodyTrigger");

        // Only the player's body trigger counts: a traffic body at the stop sign adds nothing,
        // while the player's stop and way offences give 2.
        Commands.Contact(Find("TrafficBody"), Find("StopObj"));
        Assert.Equal(0, Singleton<MnMission>.ins.penalty);
        Commands.Contact(body, Find("StopObj"));
        Commands.Contact(body, Find("WayObj"));
        Assert.Equal(2, Singleton<MnMission>.ins.penalty);

        // Reaching a GPS point hides it and moves curPoint to the next; after the car moves, the
        // arrow, carried by the car, faces GpsPoint1 to within a dot of 0.999, about 2.6 degrees.
        Commands.Contact(body, Find("GpsPoint0"));
        Assert.Equal("GpsPoint1", Singleton<MnGPS>.ins.curPoint.name);
        Assert.False(Shown("GpsPoint0"));
        car.transform.position = new Vector3(10, 0, 0);
        Step();
        Transform arrow = Find("GpsArrow").transform;
        Assert.Same(car.transform, arrow.root);
        Assert.True(Vector3.Dot(arrow.forward, (Find("GpsPoint1").transform.position - arrow.position).normalized) > 0.999f);
    }

    [Fact]
    public void Job10_AWinPaysThenTheMissionIsLeftOrRetried()
    {
        Run(3);
        int ads = 0;
        // The handler counts interstitials shown; pausing sets timeScale to 0.01 rather than 0,
        // and resuming returns it to 1.
        Singleton<xLib.libAdvert.MnAdvert>.ins.onShow += () => ads++;
        Click("PauseButton", "PauseButton");
        Assert.Equal(0.01f, Time.timeScale);
        Assert.True(Shown("PauseUI"));
        Click("Resume", "PauseButton");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("PauseUI"));

        Singleton<MnMission>.ins.penalty = 2;
        // The win uses the mission set by GameTest: cash 500, time 30 at 10 per second, and the
        // penalty of 2 costs 100 each.
        Commands.Contact(Singleton<MnAvatar>.ins.car, Find("Finish"));
        Assert.True(Shown("WinPanel"));
        Assert.False(Shown("ControlUI"));
        // The pay waits for the count-up: still 5000 after 100 frames, 5000 + 600 = 5600 after
        // 320.
        Step(100);
        Assert.Equal(5000, Player.cash); // paid once the count-up ends
        Step(220);
        Assert.Equal("600", Text("TotalReward")); // 500 + 30 × 10 − 2 × 100
        Assert.Equal("300", Text("TotalScore"));
        Assert.Equal("30.0 S", Text("Time"));
        Assert.Equal(5600, Player.cash);
        // The saved mission score is the 300 shown, and the win showed one interstitial.
        Assert.Equal(300, new SaveMission().Load().score[1]);
        Assert.Equal(1, ads);
        // The rewarded video adds 500: 5600 + 500 = 6100.
        Click("VideoButton", "ShowAdRewarded");
        Assert.Equal(6100, Player.cash);
        Assert.Equal("+$500", Popup.infoLabel.text);
        Click("Menu", "LoadLevelNo");
        Step(15);
        // Leaving through the Menu puts timeScale back to 1.
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(1f, Time.timeScale);

        Click("ToMission", "LoadLevelNo");
        Step(15);
        // A fail shows the lose panel and hides pause; Retry reloads the Mission with the controls
        // back and the panel gone.
        Commands.Contact(Singleton<MnAvatar>.ins.car, Find("Fail"));
        Assert.True(Shown("LosePanel"));
        Assert.False(Shown("PauseButton"));
        Click("Retry", "LoadLevelNo");
        Step(15);
        Assert.Equal("Mission", Application.loadedLevelName);
        Assert.False(Shown("LosePanel"));
        Assert.True(Shown("ControlUI"));

        // Mission 0 is a demo: finishing shows DemoPanel, not WinPanel, and after 300 frames cash
        // is still 6100.
        Mission(0, 30, 500, 10);
        Engine.LoadLevel(3);
        Step();
        Commands.Contact(Singleton<MnAvatar>.ins.car, Find("Finish"));
        Assert.True(Shown("DemoPanel"));
        Assert.False(Shown("WinPanel"));
        Step(300);
        Assert.Equal(6100, Player.cash);
    }

    [Fact]
    public void Job11_CamerasFollowTheSavedViewAndKeepClearOfWalls()
    {
        Run(1);
        // The saved camera, Top, picks the camera's parent; ChangeCam moves it to Outer, at local
        // z −6, and saves that choice.
        Player.cam = "Top";
        Player.Save();
        Engine.LoadLevel(3);
        Step();
        MnMainCam cam = Singleton<MnMainCam>.ins;
        Transform camera = cam.mainCamObject;
        Assert.Equal("Top", camera.parent.name);
        Click("CamButton", "ChangeCam");
        Assert.Equal("Outer", camera.parent.name);
        Assert.Equal("Outer", Player.cam);
        Assert.Equal(-6f, camera.parent.localPosition.z, 3);

        // The flare is lit, and while the car is moved forward by growing steps the speed effect
        // sits behind it, within 0.5.
        LensFlare flare = Find<LensFlare>("Flare");
        Assert.True(flare.brightness > 0f);
        Transform car = Singleton<MnAvatar>.ins.car.transform;
        Transform effect = car.Find("SpeedEffect");
        for (int i = 0; i < 20; i++)
        {
            car.position += new Vector3(0, 0, i * 0.1f);
            Step();
        }
        Assert.True(effect.localPosition.z < 0f && effect.localPosition.z >= -0.5f);

        // A sphere 1.5 ahead of the camera raises its local z; a wall behind and above the rig
        // then holds the camera parent in front of −2.5 for two frames.
        GameObject wall = new GameObject("Wall");
        wall.AddComponent<SphereCollider>().radius = 1f;
        wall.transform.position = camera.position + new Vector3(0, 0, 1.5f);
        float z = camera.localPosition.z;
        Step();
        Assert.True(camera.localPosition.z > z); // CameraCollision slides in from what is near
        wall.transform.position = cam.transform.position + new Vector3(0, 1, -3);
        for (int i = 0; i < 2; i++)
        {
            Step();
            Assert.True(camera.parent.localPosition.z > -2.5f); // held before the wall
        }
    }

    [Fact]
    public void Job12_LoadingShowsProgressThenTheScene()
    {
        Run(1);
        // The loading screen shows progress as "%10" up to "%100" over at most 12 frames, then
        // hides once the Garage is loaded.
        Click("ToGarage", "LoadLevelName");
        Assert.True(Shown("LoadingScreen"));
        var seen = new System.Collections.Generic.List<string>();
        for (int i = 0; i < 12 && Application.loadedLevelName == "Menu"; i++)
        {
            seen.Add(Text("Progress"));
            Step();
        }
        Assert.Equal("Garage", Application.loadedLevelName);
        Assert.Equal("%10", seen[0]);
        Assert.Equal("%100", seen[seen.Count - 1]);
        Assert.False(Shown("LoadingScreen"));

        // MnLoader can also be called directly with a level index, and its Quit sets the engine's
        // quit request.
        Singleton<MnLoader>.ins.LoadLevel(1);
        Step(12);
        Assert.Equal("Menu", Application.loadedLevelName);
        Click("MnLoader", "Quit");
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void Job13_AdSlotsForwardShowCloseAndReward()
    {
        // Log captures what is written to the console during the run, which is where the ad calls
        // are reported.
        string log = Log(() => Run(1));
        Assert.Contains("onLoad: GoogleBanner", log); // the menu's banner loads at the start
        Assert.Contains("onShow: GoogleBanner", log); // and shows once loaded
        var advert = Singleton<xLib.libAdvert.MnAdvert>.ins;
        int shows = 0, closes = 0, rewards = 0;
        advert.onShow += () => shows++;
        advert.onClose += () => closes++;
        advert.onReward += () => rewards++;
        // An interstitial shows and closes with no reward; a rewarded ad also rewards, and the
        // counts add up: (1, 1, 0), then (2, 2, 1).
        advert.TryShowInterstitial();
        Assert.Equal((1, 1, 0), (shows, closes, rewards));
        advert.TryShowRewarded();
        Assert.Equal((2, 2, 1), (shows, closes, rewards));
    }

    [Fact]
    public void Job14_TheInterstitialNetworkFollowsTheLanguage()
    {
        // With the system language Turkish, the mission's interstitial comes from MnFbAudience,
        // not MnUltimate, and the pause tap uses it up.
        Application.systemLanguage = SystemLanguage.Turkish;
        Run(3);
        Step(50); // the mission loads its interstitial a second in
        Assert.True(Singleton<MnFbAudience>.ins.readyInterstitial);
        Assert.False(Singleton<MnUltimate>.ins.readyInterstitial);
        Click("PauseButton", "PauseButton"); // the pause tap shows it
        Assert.False(Singleton<MnFbAudience>.ins.readyInterstitial);

        Application.systemLanguage = SystemLanguage.English;
        // An unterminated XML list is written to the saves folder; in the Garage the ad list URL
        // points to it.
        string bad = Path.Combine(Application.persistentDataPath, "bad.xml");
        File.WriteAllText(bad, "<Adverts><InfoAdvert>");
        for (int level = 1; level <= 2; level++) // the menu, then the garage: each scene's own MnUltimate
        {
            Engine.LoadLevel(level);
            if (level == 2) // a list that does not parse: the default network
            {
                Singleton<MnAdvertisement>.ins.urlPath = "file://" + bad + "?v=1";
            }
            Step(2);
            Singleton<MnAdvertisement>.ins.LoadInterstitialAd();
            Assert.False(Singleton<MnFbAudience>.ins.readyInterstitial);
            // In English, and also when the list does not parse, MnUltimate serves the
            // interstitial; showing it clears its ready flag and leaves audio unpaused.
            Assert.True(Singleton<MnUltimate>.ins.readyInterstitial, "MnUltimate ready in scene " + level);
            Singleton<MnAdvertisement>.ins.ShowInterstitialAd();
            Assert.False(Singleton<MnUltimate>.ins.readyInterstitial);
            Assert.False(AudioListener.pause);
        }
    }

    [Fact]
    public void Job15_PurchasesShowThePriceAndReportFailures()
    {
        Run(1);
        Assert.True(MnPurchase.isConnected);
        Click("MnStore", "UiStore", "True");
        // The price shown is the product's localized price; the purchase here ends as Cancelled
        // with no cash added.
        Assert.Equal(UM_InAppPurchaseManager.GetProductById("Cash10000").LocalizedPrice, Text("Price"));
        Click("CashPack", "TryPurchase");
        Assert.Equal("Cancelled", Popup.infoLabel.text);
        Assert.Equal(5000, Player.cash);

        MnPurchase.isConnected = false; // a lost connection fails at once and reconnects
        Click("MnPopup", "AcceptButton");
        Click("CashPack", "TryPurchase");
        Assert.Equal("Cancelled", Popup.infoLabel.text);
        Assert.True(MnPurchase.isConnected);

        // The static restore event is unhooked before the assert so the counter does not outlive
        // this test; the failed restore also clears isInRestore.
        int fails = 0;
        System.Action onFail = () => fails++;
        MnPurchase.onRestoreFail += onFail;
        Click("Restore", "RestorePuchases");
        MnPurchase.onRestoreFail -= onFail;
        Assert.Equal(1, fails);
        Assert.False(MnPurchase.isInRestore);
    }

    [Fact]
    public void Job16_FacebookAndGameServicesSignInAndKeepTheProfile()
    {
        // AppVersion starts null so the later check shows that the run itself set it.
        SA.Analytics.Google.GA_Settings.Instance.AppVersion = null;
        Run(1);
        Click("MnSettings", "UiSettings", "True");
        // Logging in sets the player name to the user name, the LoginFacebook pref to 1 and a
        // picture 100 pixels wide, shown on the avatar and saved with the profile.
        Click("Facebook", "Toggle");
        Assert.True(Singleton<MnPlayer>.ins.saveProfile.fbLog);
        Assert.Equal(Environment.UserName, Player.pName);
        Assert.Equal(1, PlayerPrefs.GetInt("LoginFacebook"));
        Sprite picture = Singleton<MnPlayer>.ins.saveProfile.pPicS;
        Assert.Equal(100, picture.texture.width);
        Assert.Same(picture, Find<UI2DSprite>("AvatarPlayer").sprite2D);
        SaveProfile saved = new SaveProfile().Load();
        Assert.True(saved.fbLog);
        Assert.Equal(100, saved.pPicS.texture.width);
        Assert.Equal(Environment.UserName, new SavePlayer().Load().pName);

        // Logging out clears the flag in memory, on disk and in the pref; a saved profile with no
        // picture must still load with its flag.
        Click("Facebook", "Toggle");
        Assert.False(Singleton<MnPlayer>.ins.saveProfile.fbLog);
        Assert.False(new SaveProfile().Load().fbLog);
        Assert.Equal(0, PlayerPrefs.GetInt("LoginFacebook"));
        new SaveProfile { fbLog = true }.Save(); // a profile without a picture
        Assert.True(new SaveProfile().Load().fbLog);

        // Signing in to game services makes leaderboard scores log a submit, and the analytics app
        // version is set by then.
        Click("MnGameService", "GameServiceLogin");
        Assert.Equal(1, PlayerPrefs.GetInt("LoginGameService"));
        Assert.Contains("SubmitScore Leaderboard: 70", Log(() => Singleton<MnPlayer>.ins.SetLeaderboard(1, 70)));
        Assert.Equal("1.0 - Android", SA.Analytics.Google.GA_Settings.Instance.AppVersion);
    }

    [Fact]
    public void Job17_TheAppSetsTheScreenAndPausesTimeAndSound()
    {
        // The values are set unlike the game's, so Run must change each one: 60 fps, vSync 0,
        // never sleep.
        Application.targetFrameRate = -1;
        QualitySettings.vSyncCount = 1;
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
        Run(1);
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(0, QualitySettings.vSyncCount);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);

        Engine.Pause(false); // as the device does at the start
        Assert.Equal(1f, Time.timeScale);
        // The device pause stops time (0) and sound; the game's own pause slows time to 0.01 and
        // sets effects to −80, and unpausing clears the effects value.
        Engine.Pause(true);
        Assert.Equal((0f, true), (Time.timeScale, AudioListener.pause));
        Engine.Pause(false);
        Assert.Equal((1f, false), (Time.timeScale, AudioListener.pause));

        MnApplication.OnGamePause(true);
        Assert.Equal(0.01f, Time.timeScale);
        Assert.Equal(-80, Mixer("effects"));
        MnApplication.OnGamePause(false);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(-100, Mixer("effects")); // cleared

        AudioSource music = Find<AudioSourceX>("MusicSource").source;
        Assert.True(music.isPlaying);
        Assert.StartsWith("Music", music.clip.name);
    }

    [Fact]
    public void Job18_TrafficAndPeopleMoveAndVanish()
    {
        Run(3);
        // The walker's animator gets speed 0.6 and direction 22.5, and its body may not rotate.
        Animator walker = Find<Animator>("Pedestrian");
        Assert.Equal(0.6f, walker.GetFloat("Speed"), 3);
        Assert.Equal(22.5f, walker.GetFloat("Direction"), 3);
        Assert.Equal(RigidbodyConstraints.FreezeRotation, Find<Rigidbody>("Pedestrian").constraints);

        // At the stop the passenger turns to face the origin, to within a dot of 0.999, and it
        // hides on reaching its target.
        Commands.Contact(Singleton<MnAvatar>.ins.car, Find("PassengerStop"));
        Step();
        Transform passenger = Find("Passenger").transform;
        Assert.True(Vector3.Dot(passenger.forward, (Vector3.zero - passenger.position).normalized) > 0.999f);
        Commands.Contact(Find("Passenger"), Find("PassengerTarget"));
        Assert.False(Shown("Passenger"));

        // A traffic body reaching the destroyer hides its car; SetAmount passes 20 to the spawner.
        Commands.Contact(Find("TrafficBody"), Find("SpawnDestroyer"));
        Assert.False(Shown("TrafficCar"));
        Click("SpawnerHelper", "SetAmount", "20");
        Assert.Equal(20, Find<TSTrafficSpawner>("SpawnerHelper").Amount);

        // Compressions 0.3 and 0.1 differ by 0.2, which gives anti-roll forces of +1200 and −1200,
        // equal and opposite, once the car is active for a frame.
        Find<TSSimpleCar_Wheel>("WheelLeft").compression = 0.3f;
        Find<TSSimpleCar_Wheel>("WheelRight").compression = 0.1f;
        Find("TrafficCar").SetActive(true);
        Step();
        Assert.Equal(1200f, Find<TSSimpleCar_Wheel>("WheelLeft").AntiRollBarForce, 2);
        Assert.Equal(-1200f, Find<TSSimpleCar_Wheel>("WheelRight").AntiRollBarForce, 2);

        // The post's near face lies at 2.5 + 3.75, since its radius is the 0.5 added, and gives a
        // front ratio of 0.5, a colour halfway from red to green and pitch 1; at 2.5 + 2 the pitch
        // rises to 1.2.
        GameObject post = new GameObject("Post");
        post.AddComponent<SphereCollider>().radius = 0.5f;
        post.transform.position = new Vector3(0, 0, 2.5f + 3.75f + 0.5f);
        Step();
        ParkSensor sensor = Singleton<MnAvatar>.ins.effectsBody.parkSensor;
        Assert.Equal(0.5f, sensor.ratioFront, 3);
        Assert.Equal(Color.Lerp(Color.red, Color.green, 0.5f), Find<UISprite>("SensorFront").color);
        Assert.Equal(1f, sensor.parkSensor.pitch);
        post.transform.position = new Vector3(0, 0, 2.5f + 2f + 0.5f);
        Step();
        Assert.Equal(1.2f, sensor.parkSensor.pitch);
    }

    [Fact]
    public void Job19_SharedPiecesRefreshTheMenuAndNormalize()
    {
        Run(1);
        // Refresh pushes the profile picture set in memory to the menu avatar.
        Sprite picture = Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), new Vector2(0.5f, 0.5f));
        Singleton<MnPlayer>.ins.saveProfile.pPicS = picture;
        Singleton<MnActions>.ins.Refresh();
        Assert.Same(picture, Find<UI2DSprite>("AvatarPlayer").sprite2D);

        NormalizeValue value = Find("MnMenu").AddComponent<NormalizeValue>();
        // 15 is halfway from 10 to 20, so the output is 0.5; 40 lies beyond 20 and is clamped to
        // 1.
        value.minIn = 10; value.maxIn = 20; value.minOut = 0; value.maxOut = 1;
        value.LerpTo(15);
        Assert.Equal(0.5f, value.output);
        value.LerpTo(40);
        Assert.Equal(1f, value.output);
    }
}
