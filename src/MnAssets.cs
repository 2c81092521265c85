/*
 * Holds shared scene objects, sprites and asset databases. On Awake it builds one SaveAssetBody
 * per body asset, placed at the slot matching its id and loaded from storage. isCarOK checks the
 * current vehicle and offers a trip to the Garage when it cannot drive.
 */
using System.Collections.Generic;
using UnityEngine;

public class MnAssets : Singleton<MnAssets>
{
    public GameObject mainCam, floatingUI, bodyChild, audioSourceBody;
    public static Sprite mirrorSprite;
    public Sprite defaultSprite, questCharacterSprite;
    public Texture2D defaultTexture;
    public SaveAssetBody saveAssetBodyCur;
    public DB0 dbSaveAssetBody;
    public DBM0 dbBody, dbColor, dbWheel, dbLight, dbDolly;

    private void Awake()
    {
        base.Awake();
        LoadSaves();
    }

    public void LoadSaves()
    {
        // The array has one slot more than there are bodies. Entries land by id rather than by
        // loop position, so the ids decide which slots get filled.
        dbSaveAssetBody.assets = new AssetMain[dbBody.assets.Length + 1];

        for (int i = 0; i < dbBody.assets.Length; i++)
        {
            SaveAssetBody saveBody = new SaveAssetBody();
            saveBody.id = dbBody.assets[i].id;
            ArrayEx.Set(ref dbSaveAssetBody.assets, dbBody.assets[i].id, saveBody, true);
            saveBody.Load();
        }
    }

    private void OnDisable()
    {
        // Empties the save list when the component is disabled, so reads find no entries until
        // LoadSaves runs again.
        dbSaveAssetBody.assets = new SaveAssetBody[0];
    }

    public bool isCarOK()
    {
        bool temp = true;

        // Fuel or damage at zero or below fails the check. When both are, only the fuel message is
        // shown because of the else-if below.
        if (saveAssetBodyCur.fuel <= 0)
        {
            temp = false;
        }

        if (saveAssetBodyCur.damage <= 0)
        {
            temp = false;
        }

        if (!temp)
        {
            List<EventDelegate> ed = new List<EventDelegate>();

            EventDelegate.Set(ed, delegate
            {
                Singleton<MnLoader>.ins.LoadLevel("Garage", true);
            });

            if (saveAssetBodyCur.fuel <= 0)
            {
                Singleton<MnPopup>.ins.Show(ed);
                Singleton<MnPopup>.ins.infoLabel.text = Localization.Get("YourVehicleRunOutOfFuel") + "\n" + Localization.Get("BuyFuel");
            }
            else if (saveAssetBodyCur.damage <= 0)
            {
                Singleton<MnPopup>.ins.Show(ed);
                Singleton<MnPopup>.ins.infoLabel.text = Localization.Get("YourVehicleDamaged") + "\n" + Localization.Get("RepairYourVehicle");
            }
        }

        return temp;
    }
}
