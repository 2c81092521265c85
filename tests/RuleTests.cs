// The rules and branches the jobs rest on, related cases grouped in one test each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using UnityEngine;
using xLib.OnEvent;
using Xunit;

public class RuleTests : GameTest
{
    [Fact]
    public void ArrayExGrowsKeepsItemsAndGuardsItsBounds()
    {
        // A null array reads as the default for any index, so Get needs no length check by the
        // caller.
        int[] numbers = null;
        Assert.Equal(0, ArrayEx.Get(numbers, 3));
        // Set grows the array to index plus one and leaves gaps at the default: writing 7 at 2 and
        // then 9 at 4 gives length five with zeros at 0, 1 and 3.
        ArrayEx.Set(ref numbers, 2, 7);
        ArrayEx.Set(ref numbers, 4, 9);
        Assert.Equal(new[] { 0, 0, 7, 0, 9 }, numbers);
        // The assertion after these two calls shows that neither changes the array: a negative
        // index is dropped, and the length stays five.
        ArrayEx.Set(ref numbers, -1, 5);
        ArrayEx.IncreseLenght(ref numbers, 1);
        Assert.Equal(new[] { 0, 0, 7, 0, 9 }, numbers);
        // Read past the end, the extension form returns the default, yet the assertion below it
        // expects a negative index to reach the array and throw.
        Assert.Equal(0, numbers.Get(5));
        Assert.Throws<IndexOutOfRangeException>(() => numbers.Get(-1));

        AssetMain[] assets = null;
        // For a reference type, growing the array fills every empty slot with a new instance, and
        // setting null at index 1 still leaves an object there, so no element is null afterward.
        ArrayEx.Set(ref assets, 2, new AssetMain { id = 5 });
        ArrayEx.Set<AssetMain>(ref assets, 1, null);
        Assert.All(assets, Assert.NotNull);
        Assert.Equal(5, assets[2].id);
        Assert.Equal(2, assets.FindIndex(a => a.id == 5));
        Assert.Equal(-1, assets.FindIndex(a => a.id == 6));
        // FindIndex on a null array answers -1, the same as no match.
        Assert.Equal(-1, ((AssetMain[])null).FindIndex(a => true));
        Assert.Equal(5, ArrayEx.Get(ref assets, 2).id); // kept, not replaced
        // Getting index 4 of a three-element array creates the element and stores it, so the
        // returned object is the one now held at that index.
        Assert.Same(ArrayEx.Get(ref assets, 4), assets[4]); // made where missing

        int[] shorter = { 1, 2 }, longer = { 3, 4, 5 };
        // MergeArray copies the source over the start of the target: a longer source grows it
        // ({1,2} with {8,9,10} gives {8,9,10}) and a shorter one overwrites only the prefix
        // ({3,4,5} with {7} gives {7,4,5}).
        ArrayEx.MergeArray(ref shorter, new[] { 8, 9, 10 });
        Assert.Equal(new[] { 8, 9, 10 }, shorter);
        ArrayEx.MergeArray(ref longer, new[] { 7 });
        Assert.Equal(new[] { 7, 4, 5 }, longer);
    }

    [Fact]
    public void DatabasesSelectByIdAndWrapAtBothEnds()
    {
        DB0 db = ScriptableObject.CreateInstance<DB0>();
        db.assets = new[] { new AssetMain { id = 4 }, new AssetMain { id = 7 }, new AssetMain { id = 9 } };
        Assert.Equal(7, db.GetByID(7).id);
        // An unknown id falls back to the first asset, and the assertions pin order -1 to the last
        // asset and order 1 to the first.
        Assert.Equal(4, db.GetByID(200).id);
        Assert.Equal(9, db.GetByOrder(-1).id);
        Assert.Equal(4, db.GetByOrder(1).id);
        // Id 255 draws an asset at random: all sixty draws come from the list and more than one
        // distinct asset appears.
        var drawn = Enumerable.Range(0, 60).Select(i => db.GetByID(255)).ToList();
        Assert.All(drawn, a => Assert.Contains(a, db.assets));
        Assert.True(drawn.Distinct().Count() > 1);
        db.assets = new AssetMain[0];
        // Even with no assets, a lookup still hands back an object instead of null.
        Assert.NotNull(db.GetByID(7));

        Run(2);
        // The body database loaded in the running game follows the same rules: id 2 is found,
        // order 1 and an unknown id 77 give the first entry, and order -1 gives the last.
        DBM0 cars = Singleton<MnAssets>.ins.dbBody;
        Assert.Equal("Racer", cars.GetByID(2).assetName);
        Assert.Equal("Hatch", cars.GetByOrder(1).assetName);
        Assert.Equal("Racer", cars.GetByOrder(-1).assetName);
        Assert.Equal("Hatch", cars.GetByID(77).assetName);
        Assert.Contains(cars.GetByID(255), cars.assets);
        DBM1 types = ScriptableObject.CreateInstance<DBM1>();
        // The outer lookup picks an inner database by its first argument: the null slot 0 yields
        // null, while slot 1 resolves id 1 inside the car list.
        types.db0 = new[] { null, cars };
        Assert.Null(types.GetByID(0, 1));
        Assert.Equal("Sedan", types.GetByID(1, 1).assetName);
        // Unlike the empty DB0 above, an empty DBM0 answers null here.
        Assert.Null(ScriptableObject.CreateInstance<DBM0>().GetByIndex(0)); // no component made with new
    }

    [Fact]
    public void MyMathfNormalizesAroundARestPointAndWrapsAngles()
    {
        // The numbers map input 0 to 10 onto output 0 to 1 with input 2 as the rest point at 0.5:
        // input 1 sits halfway below it (0.25), 6 halfway above (0.75), and inputs outside the
        // range clamp to 0 and 1.
        Assert.Equal(0.5f, MyMathf.Normalize(0.5f, 0f, 1f, 2f, 0f, 10f, 2f));
        Assert.Equal(0.25f, MyMathf.Normalize(0.5f, 0f, 1f, 2f, 0f, 10f, 1f), 4);
        Assert.Equal(0.75f, MyMathf.Normalize(0.5f, 0f, 1f, 2f, 0f, 10f, 6f), 4);
        Assert.Equal(1f, MyMathf.Normalize(0.5f, 0f, 1f, 2f, 0f, 10f, 50f));
        Assert.Equal(0f, MyMathf.Normalize(0.5f, 0f, 1f, 2f, 0f, 10f, -5f));
        // The five-argument form maps 10 to 20 onto 0 to 1, so 15 gives 0.5 and 5 clamps to 0.
        Assert.Equal(0.5f, MyMathf.Normalize(0f, 1f, 10f, 20f, 15f), 4);
        Assert.Equal(0f, MyMathf.Normalize(0f, 1f, 10f, 20f, 5f));

        // The angle is wrapped before the clamp: -370 becomes -10, which is in range, while 400
        // becomes 40 and is clamped to 20.
        Assert.Equal(-10f, MyMathf.ClampAngle(-370f, -20f, 20f), 3);
        Assert.Equal(20f, MyMathf.ClampAngle(400f, -20f, 20f), 3);
        Assert.Equal(-90f, MyMathf.Angle180(Vector2.zero, new Vector2(0, -1)), 3);
        Assert.Equal(90f, MyMathf.Angle180(Vector2.zero, new Vector2(0, 1)), 3);
        // Angle360 reports the -90 of Angle180 as 270.
        Assert.Equal(270f, MyMathf.Angle360(Vector2.zero, new Vector2(0, -1)), 3);
        // DeltaAngle is the shortest signed turn, crossing 360: 350 to 10 is +20, and 10 to 360 is
        // -10.
        Assert.Equal(20f, MyMathf.DeltaAngle(350f, 10f));
        Assert.Equal(-20f, MyMathf.DeltaAngle(10f, 350f));
        Assert.Equal(-10f, MyMathf.DeltaAngle(10f, 360f));
    }

    [Fact]
    public void MessengerKeepsOneSignaturePerEvent()
    {
        int heard = 0;
        Callback handler = () => heard++;
        // Once "Gear" has a no-argument listener, adding or broadcasting with a (string, bool)
        // signature throws.
        Messenger.AddListener("Gear", handler);
        Assert.Throws<ListenerException>(() => Messenger<string, bool>.AddListener("Gear", (a, b) => { }));
        Assert.Throws<BroadcastException>(() => Messenger<string, bool>.Broadcast("Gear", "x", true));
        Messenger.Broadcast("Gear");
        Assert.Equal(1, heard);

        // Removing the last listener deletes the event's entry; that is what frees the name for a
        // different signature below.
        Messenger.RemoveListener("Gear", handler);
        Assert.False(MessengerInternal.eventTable.ContainsKey("Gear"));
        // With no listener, a default broadcast passes silently but REQUIRE_LISTENER throws, and
        // removing the handler a second time throws too.
        Messenger.Broadcast("Gear");
        Assert.Throws<BroadcastException>(() => Messenger.Broadcast("Gear", MessengerMode.REQUIRE_LISTENER));
        Assert.Throws<ListenerException>(() => Messenger.RemoveListener("Gear", handler));
        Messenger<string, bool>.AddListener("Gear", (a, b) => heard += 10);
        Messenger<string, bool>.Broadcast("Gear", "x", true);
        // 1 from the earlier broadcast plus 10 from the two-argument listener.
        Assert.Equal(11, heard);
    }

    /// <summary>A save written by an older game: only some of today's fields.</summary>
    [Serializable]
    class OldSave : ISerializable
    {
        /// <summary>
        /// Recorded with SetType so the bytes read back as this type instead of OldSave.
        /// </summary>
        public Type type;
        public Dictionary<string, object> values;

        /// <summary>
        /// Writes only the given pairs, so the stream holds a subset of the target type's fields.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.SetType(type);
            foreach (var pair in values)
            {
                info.AddValue(pair.Key, pair.Value);
            }
        }
    }

    [Fact]
    public void AnOlderSaveKeepsTheDefaultsOfFieldsItLacks()
    {
        Directory.CreateDirectory(saves);
        var player = new OldSave { type = typeof(SavePlayer), values = new Dictionary<string, object> { ["pName"] = "Old", ["cash"] = 777 } };
        var car = new OldSave { type = typeof(SaveAssetBody), values = new Dictionary<string, object> { ["id"] = (byte)1, ["owned"] = true } };
        File.WriteAllBytes(Path.Combine(saves, "SavePlayer.save"), StSerializer.SerializeObj(player));
        // Per-car saves carry the body id in the file name.
        File.WriteAllBytes(Path.Combine(saves, "SaveAssetBody1.save"), StSerializer.SerializeObj(car));
        Run(1);
        Assert.Equal(("Old", 777), (Player.pName, Player.cash));
        // Fields missing from the old player save come back with their defaults rather than empty
        // values.
        Assert.Equal(("Gyro", "Inner", "Left", true, true), (Player.control, Player.cam, Player.layout, Player.music, Player.effects));
        Assert.True(CarSave(1).owned);
        // The old car save lacks fuel and damage, which load as 1.
        Assert.Equal((1f, 1f), (CarSave(1).fuel, CarSave(1).damage));
    }

    [Fact]
    public void AWinNeverPaysBelowZeroButScoresBeforeTheClamp()
    {
        Mission(2, 0, 100, 10);
        Run(3);
        // Three penalties show as -300; the total score keeps the unclamped -100, while the reward
        // shown and paid stops at 0.
        Singleton<MnMission>.ins.penalty = 3;
        Commands.Contact(Singleton<MnAvatar>.ins.car, Find("Finish"));
        Step(320);
        Assert.Equal("-300", Text("PenaltyPrice"));
        Assert.Equal("0", Text("TotalReward"));
        Assert.Equal("-100", Text("TotalScore"));
        Assert.Equal(5000, Player.cash);
        Assert.Equal(-100, Player.totalScore);
        // The mission's stored score stays 0 rather than going negative.
        Assert.Equal(0, ArrayEx.Get(new SaveMission().Load().score, 2));
    }

    [Fact]
    public void TheGpsStopsAtItsLastPoint()
    {
        Run(3);
        GameObject body = Find("BodyTrigger");
        // Touches the current point five times over a three-point route, so the extra contacts
        // land on the last point.
        for (int i = 0; i < 5; i++)
        {
            Commands.Contact(body, Find(Singleton<MnGPS>.ins.curPoint.name));
        }
        Assert.Equal("GpsPoint2", Singleton<MnGPS>.ins.curPoint.name);
        // Earlier points are hidden once passed; only the last stays shown.
        Assert.Equal(new[] { false, false, true }, new[] { "GpsPoint0", "GpsPoint1", "GpsPoint2" }.Select(Shown));
    }

    [Fact]
    public void AdOrderTakesDefaultThenTheRegionAndWraps()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        try
        {
            var shown = new List<int>();
            foreach (string region in new[] { "fr-FR", "en-US" })
            {
                CultureInfo.CurrentCulture = new CultureInfo(region);
                // Clears cached culture data so the region read on load reflects the new culture.
                CultureInfo.CurrentCulture.ClearCachedData();
                if (region == "fr-FR")
                {
                    Run(1);
                }
                else
                {
                    Engine.LoadLevel(1);
                    // The second region reloads the level instead of running again, and the ad
                    // order is read afresh.
                    Step(2);
                }
                xLib.libAdvert.xAdvert slot = Singleton<xLib.libAdvert.MnAdvert>.ins.interstitial;
                for (int i = 0; i < slot.advert.Length; i++)
                {
                    int index = i;
                    // Records each advert's index as it shows, so the list gives the exact order
                    // of four shows per region.
                    slot.advert[i].onShow.eventClass.AddListener(() => shown.Add(index));
                }
                for (int i = 0; i < 4; i++)
                {
                    slot.TryShow();
                }
            }
            Assert.Equal(new[] { 1, 2, 0, 1, 2, 1, 2, 1 }, shown); // DEFAULT 1 2 0; US 2 1

            string bad = Path.Combine(Application.persistentDataPath, "bad.xml");
            File.WriteAllText(bad, "<Order><DEFAULT><v>2</v><v>x</v></DEFAULT></Order>");
            MnIdPlatform ids = Singleton<MnIdPlatform>.ins;
            // Registers a local order file with a non-numeric value under a new key.
            ids.ids = ids.ids.Append(new IdPlatform { key = "Bad", idAndroid = "file://" + bad + "?v=1" }).ToArray();
            xLib.libAdvert.xAdvert badSlot = UnityEngine.Object.Instantiate(Singleton<xLib.libAdvert.MnAdvert>.ins.interstitial);
            badSlot.key = "Bad";
            // Gives the copied slot time to fetch and try to parse the list.
            Step(3);
            Assert.Equal(new byte[] { 2, 1 }, badSlot.indexOrder); // a list that does not parse keeps the one it had
            int badShows = 0;
            // Even with the failed list, a show still goes through once.
            badSlot.onShow += () => badShows++;
            badSlot.TryShow();
            Assert.Equal(1, badShows);
        }
        finally
        {
            // Restored in finally so later tests run under the original culture.
            CultureInfo.CurrentCulture = culture;
            CultureInfo.CurrentCulture.ClearCachedData();
        }
    }

    [Fact]
    public void OnTriggerPassesANameOrTagMatchOrAnyoneWithEmptyLists()
    {
        OnTrigger gate = new GameObject("Gate").AddComponent<OnTrigger>();
        gate.otherName = new[] { "Truck" };
        gate.otherTag = new[] { "Player" };
        gate.eventUnityEnter = new xLib.xEventClass.EventUnity();
        gate.eventUnityExit = new xLib.xEventClass.EventUnity();
        int enter = 0, exit = 0;
        gate.eventUnityEnter.eventClass.AddListener(() => enter++);
        gate.eventUnityExit.eventClass.AddListener(() => exit++);
        Collider Body(string name, string tag)
        {
            GameObject go = new GameObject(name) { tag = tag };
            return go.AddComponent<SphereCollider>();
        }
        Collider truck = Body("Truck", "Untagged"), car = Body("Car", "Player"), van = Body("Van", "TrafficCar");
        // SendMessage calls the trigger callbacks directly, without physics: the truck passes by
        // name, the car by tag and the van by neither, and on exit only the car counts.
        gate.SendMessage("OnTriggerEnter", truck);
        gate.SendMessage("OnTriggerEnter", car);
        gate.SendMessage("OnTriggerEnter", van);
        gate.SendMessage("OnTriggerExit", van);
        gate.SendMessage("OnTriggerExit", car);
        Assert.Equal((2, 1), (enter, exit));
        // With both lists empty, any collider passes, so the van now counts.
        gate.otherName = new string[0];
        gate.otherTag = new string[0];
        gate.SendMessage("OnTriggerEnter", van);
        Assert.Equal(3, enter);
    }

    [Fact]
    public void APurchaseIsIgnoredWhileAnotherIsUnderWay()
    {
        Run(1);
        int paid = 0;
        Action onPaid = () => paid++;
        Action<UM_PurchaseResult> tapAgain = result =>
        {
            if (result.product.id == "Cash10000")
            {
                Singleton<MnPurchase>.ins.PurchaseItem("AllVehicles");
            }
        };
        UM_InAppPurchaseManager.Client.SetTestPurchase("Cash10000");
        UM_InAppPurchaseManager.Client.SetTestPurchase("AllVehicles");
        MnPurchase.onSuccess += onPaid;
        // The handler taps again during the first purchase; that second request is dropped, so one
        // payment is made, the flag clears and the second product stays unbought.
        UM_InAppPurchaseManager.Client.OnPurchaseFinished += tapAgain; // answers before MnPurchase hears
        Singleton<MnPurchase>.ins.PurchaseItem("Cash10000");
        UM_InAppPurchaseManager.Client.OnPurchaseFinished -= tapAgain;
        MnPurchase.onSuccess -= onPaid;
        Assert.Equal(1, paid);
        Assert.False(MnPurchase.isInPurchase);
        Assert.False(UM_InAppPurchaseManager.Client.IsProductPurchased("AllVehicles"));

        // With the flag forced on, a store tap opens no popup.
        MnPurchase.isInPurchase = true;
        Click("MnStore", "UiStore", "True");
        Click("CashPack", "TryPurchase");
        Assert.False(Shown("Popup"));
    }

    [Fact]
    public void APaidPurchasePaysWithACountUpOrUnlocksAllVehicles()
    {
        Run(1);
        Click("MnStore", "UiStore", "True");
        UM_InAppPurchaseManager.Client.SetTestPurchase("Cash10000");
        Click("CashPack", "TryPurchase");
        // The 10000 is added to the 5000 and saved at once, before the popup finishes counting.
        Assert.Equal(15000, new SavePlayer().Load().cash);
        Assert.Equal("Money Added", Popup.headerLabel.text);
        Step(60);
        // Midway, the label counts up through a four-digit amount with the coin loop playing; it
        // ends on the full sum and the loop stops.
        Assert.Matches(@"^\+\$[1-9]\d{3}$", Popup.infoLabel.text);
        Assert.True(Find<AudioSourceX>("CoinLoop").source.isPlaying);
        Step(80);
        Assert.Equal("+$10000", Popup.infoLabel.text);
        Assert.False(Find<AudioSourceX>("CoinLoop").source.isPlaying);

        Click("MnStore", "UiAllVehicles", "True");
        UM_InAppPurchaseManager.Client.SetTestPurchase("AllVehicles");
        Click("AllVehicles", "TryPurchase");
        // Unlocking all vehicles closes its panel and leaves cash untouched, and the garage then
        // shows body 1 as unlocked.
        Assert.False(Shown("UiAllVehicles"));
        Assert.Equal("All vehicles unlocked!", Popup.infoLabel.text);
        Assert.Equal(15000, Player.cash);
        Engine.LoadLevel(2);
        Step();
        Click("MnGarageUI", "SwapCar", "1");
        Assert.True(Shown("BodyUnlocked"));
    }

    [Fact]
    public void APurchaseResultIsNotAButton()
    {
        Run(1);
        Click("MnStore", "UiStore", "True");
        // OnSuccess cannot be invoked as a click: the call throws and cash stays at 5000.
        Assert.Throws<ArgumentException>(() => Click("CashPack", "OnSuccess"));
        Assert.Equal(5000, Player.cash);
    }
}
