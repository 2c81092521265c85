/*
 * Runs the garage screen, where the player previews, buys and selects car bodies, paints and
 * wheels and pays for fuel or repairs. SelectCar is the hub: it swaps the preview instance, loads
 * or creates the car's record in MnAssets.saveAssetBodyCur, refreshes the wheel and colour buttons
 * and decides if the car is usable. SelectColor and SelectWheel rebuild the preview from that
 * record and set lastPrice and lastMenu, which BuyButtonClick reads to know what to buy. After
 * every purchase the record is saved and SelectCar runs again to redraw the panels.
 */
using UnityEngine;

public class MnGarageUI : Singleton<MnGarageUI> {
    public Transform spawnPoint;
    public BuilderAll builderAll;
    public EffectsBody effectsBody;

    public UILabel priceLabel;

    public GameObject refBodyUnlocked;
    public GameObject refSelectButton;

    /// <summary>
    /// These fields describe whatever item is on show; BuyButtonClick relies on them, so the
    /// matching Select method must run before a purchase.
    /// </summary>
    [HideInInspector]
    public string lastMenu;
    [HideInInspector]
    public int lastPrice;
    [HideInInspector]
    public AssetBody lastCar;
    [HideInInspector]
    public AssetColor lastColor;
    [HideInInspector]
    public AssetWheel lastWheel;

    public UIScrollView scrollMenu;

    public GameObject repairButtons;
    public WheelSelect wheelButtons;
    public ColorSelect colorButtons;

    public PowersPanel powersPanel;
    public StatusPanel statusPanel;

    public RotateTarget cam;
    /// <summary>
    /// SetAngle forwards a camera angle only while this count is above 1; SelectCar resets it to 0.
    /// </summary>
    int camChangeCount;

    public TweenAlpha panelAlpha;

    bool allVehicles = false;

    void Start ()
    {     
        allVehicles = UM_InAppPurchaseManager.Client.IsProductPurchased("AllVehicles");

        SelectCar(Singleton<MnPlayer>.ins.savePlayer.lastCar);
		DisableAllShops ();
    }

    void DisableAllShops() {
        repairButtons.SetActive(false);
        wheelButtons.gameObject.SetActive(false);
        colorButtons.gameObject.SetActive(false);
    }

    public void RepairShop() {
        DisableAllShops();
        repairButtons.SetActive(true);
        scrollMenu.ResetPosition();
    }

    public void WheelShop()
    {
        DisableAllShops();
        wheelButtons.gameObject.SetActive(true);
        scrollMenu.ResetPosition();
    }

    public void ColorShop()
    {
        DisableAllShops();
        colorButtons.gameObject.SetActive(true);
        scrollMenu.ResetPosition();
    }

    public void SetPrice(int value)
    {
        lastPrice = value;
        priceLabel.text = value.ToString();
    }

    /// <summary>
    /// Only a usable car is written as the player's lastCar, so previewing a locked car keeps the
    /// previous choice.
    /// </summary>
    void CarAvaible(bool value)
    {
        refBodyUnlocked.SetActive(value);
        refSelectButton.SetActive(value);
        if (!value)
            return;

        Singleton<MnPlayer>.ins.savePlayer.lastCar = lastCar.id;
    }

    public void BuyButtonClick()
    {
        // A negative amount charges lastPrice, and nothing is granted unless the call returns
        // true. Example: a 500 price calls AddMoney(-500, false).
        if (Singleton<MnPlayer>.ins.AddMoney(-lastPrice, false)) {
            switch (lastMenu) {
                case "car":
                    Singleton<MnAssets>.ins.saveAssetBodyCur.owned = true;
                    break;
                case "color":
                    // Sets the flag at index lastColor.id in the record's paints array to true,
                    // then refreshes the colour buttons and selects that colour on them.
                    ArrayEx.Set<bool>(ref Singleton<MnAssets>.ins.saveAssetBodyCur.paints, lastColor.id, true, true);
                    colorButtons.UpdateButtons();
                    colorButtons.SelectColor(lastColor.id);
                    break;
                case "wheel":
                    ArrayEx.Set<bool>(ref Singleton<MnAssets>.ins.saveAssetBodyCur.wheels, lastWheel.id, true, true);
                    wheelButtons.UpdateButtons();
                    wheelButtons.SelectWheel(lastWheel.id);
                    break;
            }
            Singleton<MnAssets>.ins.saveAssetBodyCur.Save();

			// Reselecting the car respawns the preview and re-runs the availability checks, so a
			// just-bought car gets its Select button; it also sets lastMenu back to "car".
			SelectCar(Singleton<MnAssets>.ins.saveAssetBodyCur.id);
			statusPanel.Set(Singleton<MnAssets>.ins.saveAssetBodyCur);

			Singleton<MnActions>.ins.Refresh();
        }    
    }

    public void SelectButtonClick()
    {
        // Leaving the garage needs MnAssets.isCarOK to pass; otherwise the click is ignored.
        if (!Singleton<MnAssets>.ins.isCarOK())
            return;

        Singleton<MnAssets>.ins.saveAssetBodyCur.Save();
        Singleton<MnPlayer>.ins.Save();
      
        Singleton<MnBarTop>.ins.SetGarageButton(true);
        Singleton<MnLoader>.ins.LoadLevel("Menu", true);
    }

    public void SwapCar(int value)
    {
        // value is a position in display order, turned into a body id.
        byte newID = Singleton<MnAssets>.ins.dbBody.GetByOrder(value).id;
        SelectCar(newID);
    }

    public void SelectCar(byte id)
    {
        // Only one preview car exists at a time.
        if (builderAll)
            Destroy(builderAll.gameObject);

        GameObject tempCar = Instantiate(Singleton<MnAssets>.ins.dbBody.GetByID(id).gameObject, spawnPoint.position, spawnPoint.rotation);
        builderAll = tempCar.GetComponent<BuilderAll>();
        effectsBody = tempCar.GetComponent<EffectsBody>();

        lastCar = Singleton<MnAssets>.ins.dbBody.GetByID(id) as AssetBody;
        Singleton<MnAssets>.ins.saveAssetBodyCur = Singleton<MnAssets>.ins.dbSaveAssetBody.GetByID(id) as SaveAssetBody;
        // A missing record, or one whose id differs from the requested car, is replaced by a fresh
        // SaveAssetBody placed in dbSaveAssetBody.assets at the index equal to the car id.
        if (Singleton<MnAssets>.ins.saveAssetBodyCur == null || Singleton<MnAssets>.ins.saveAssetBodyCur.id != lastCar.id)
        {
            Singleton<MnAssets>.ins.saveAssetBodyCur = new SaveAssetBody();
            Singleton<MnAssets>.ins.saveAssetBodyCur.id = lastCar.id;
            ArrayEx.Set<AssetMain>(ref Singleton<MnAssets>.ins.dbSaveAssetBody.assets, lastCar.id, Singleton<MnAssets>.ins.saveAssetBodyCur, true);
        }

        camChangeCount = 0;
        wheelButtons.UpdateButtons();
        wheelButtons.SelectWheel(Singleton<MnAssets>.ins.saveAssetBodyCur.lastWheel);
  
        colorButtons.UpdateButtons();
        colorButtons.SelectColor(Singleton<MnAssets>.ins.saveAssetBodyCur.lastColor);
		
        priceLabel.text = lastCar.price.ToString();
        // The checks run in order and the first match unlocks the car: free car, tier below the
        // player's premium value, owned record, then the all-vehicles purchase. Example: a tier 1
        // car with premium 2 is usable without being owned.
        if (lastCar.price == 0) {
            CarAvaible(true);
        }
        else if (lastCar.tier < Singleton<MnPlayer>.ins.savePlayer.premium) {
            CarAvaible(true);
        }
        else if (Singleton<MnAssets>.ins.saveAssetBodyCur.owned) {
            CarAvaible(true);
        }
		else if (allVehicles) {
			CarAvaible(true);
		}
        else {
            CarAvaible(false);
        }
        SetPrice(lastCar.price);
		
        lastMenu = "car";

        powersPanel.Set(lastCar);
        statusPanel.Set(Singleton<MnAssets>.ins.saveAssetBodyCur);
    }

    public void SelectColor(byte id)
    {
        lastColor = Singleton<MnAssets>.ins.dbColor.GetByID(id) as AssetColor;
        builderAll.BuildData(new BuilderData(Singleton<MnAssets>.ins.saveAssetBodyCur));
        builderAll.BuildAll();
        builderAll.BuildPaint(0, lastColor.color);

        // A paint becomes the car's lastColor and enables Select only if it is free or already
        // bought; otherwise its price is shown for BuyButtonClick.
        if (lastColor.price == 0 || ArrayEx.Get<bool>(Singleton<MnAssets>.ins.saveAssetBodyCur.paints, lastColor.id))
        {
            refSelectButton.SetActive(true);
            Singleton<MnAssets>.ins.saveAssetBodyCur.lastColor = lastColor.id;
        }
        else
            refSelectButton.SetActive(false);

        SetPrice(lastColor.price);
        lastMenu = "color";
    }

    public void SelectWheel(byte id)
    {
        lastWheel = Singleton<MnAssets>.ins.dbWheel.GetByID(id) as AssetWheel;
        // Rebuilds from the saved record first, then fits part slot 1 with the previewed wheel.
        builderAll.BuildData(new BuilderData(Singleton<MnAssets>.ins.saveAssetBodyCur));
        builderAll.BuildAll();
        builderAll.BuildPart(1, lastWheel.id);

        // Like paints, a wheel is kept as the car's last wheel only if it is free or bought.
        if (lastWheel.price == 0 || ArrayEx.Get<bool>(Singleton<MnAssets>.ins.saveAssetBodyCur.wheels, lastWheel.id))
        {
            refSelectButton.SetActive(true);
            Singleton<MnAssets>.ins.saveAssetBodyCur.lastWheel = lastWheel.id;
        }
        else
            refSelectButton.SetActive(false);

        SetPrice(lastWheel.price);
        lastMenu = "wheel";
    }

    void SetAngle(Vector3 value) {
        if(camChangeCount > 1)
            cam.SetAngle(value);
    }

    public void FuelButton() {
        // A refuel costs 200 and sets fuel to 1, the full end of StatusPanel's fill bar; SelectCar
        // then redraws the preview and the panels.
        if (Singleton<MnPlayer>.ins.AddMoney(-200, false)) {
            Singleton<MnAssets>.ins.saveAssetBodyCur.fuel = 1;
            Singleton<MnAssets>.ins.saveAssetBodyCur.Save();
            SelectCar(Singleton<MnAssets>.ins.saveAssetBodyCur.id);
            Singleton<MnActions>.ins.Refresh();
        }
    }

    public void RepairButton() {
        // A repair costs 1000 and sets damage to 1 in the same way.
        if (Singleton<MnPlayer>.ins.AddMoney(-1000, false)) {
            Singleton<MnAssets>.ins.saveAssetBodyCur.damage = 1;
            Singleton<MnAssets>.ins.saveAssetBodyCur.Save();
            SelectCar(Singleton<MnAssets>.ins.saveAssetBodyCur.id);
            Singleton<MnActions>.ins.Refresh();
        }
    }

    void OnDestroy()
    {
    }
}
