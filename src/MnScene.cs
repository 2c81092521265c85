/*
 * Builds the mission scene. Awake activates the mission object indexed by StMission.id and spawns
 * the player's lastCar with its saved wheel in part slot 1 and saved colour in paint slot 0. The
 * car is then handed to MnAvatar and given a new main camera and a body child, and Start reports a
 * "Mission_" screen hit.
 */
using UnityEngine;

public class MnScene : Singleton<MnScene> {
    public GameObject[] mission;

    void Awake() {
        base.Awake();

        SetMission(StMission.id);
    }

    void Start() {
        SA.Analytics.Google.Manager.Client.SendScreenHit("Mission_" + StMission.id);
    }

    public void SetMission(int value) {
        Debug.Log("SetMission: " + value);
        // value indexes mission directly, so an id outside the array throws.
        mission[value].SetActive(true);
        SpawnClientAvatar();
    }

    void SpawnClientAvatar() {
        GameObject tempCarPrefab = Singleton<MnAssets>.ins.dbBody.GetByID(Singleton<MnPlayer>.ins.savePlayer.lastCar).gameObject;

        GameObject tempCar = Instantiate(tempCarPrefab, Singleton<MnMission>.ins.spawnPoint.position, Singleton<MnMission>.ins.spawnPoint.rotation);
        BuilderAll tempBuilderAll = tempCar.GetComponent<BuilderAll>();

        SaveAssetBody tempSavedCar = Singleton<MnAssets>.ins.dbSaveAssetBody.GetByID(Singleton<MnPlayer>.ins.savePlayer.lastCar) as SaveAssetBody;
        // Parts and paints go into the builder's arrays before BuildAll, so the build uses the
        // saved choices.
        ArrayEx.Set<byte>(ref tempBuilderAll.parts, 1, tempSavedCar.lastWheel, true);

        AssetColor tempAssetColor = Singleton<MnAssets>.ins.dbColor.GetByID(tempSavedCar.lastColor) as AssetColor;
        ArrayEx.Set<Color>(ref tempBuilderAll.paints, 0, tempAssetColor.color, true);
        tempBuilderAll.BuildAll();

        Singleton<MnAvatar>.ins.SetClientAvatar(tempCar);

        SetCameraTarget(tempCar.transform);
        SetChilds(tempCar.transform);
    }

    void SetCameraTarget(Transform parent) {     
        GameObject tempCam = Instantiate(Singleton<MnAssets>.ins.mainCam);
        tempCam.GetComponent<MnMainCam>().SetTarget(parent);
    }

    void SetChilds(Transform parent) {
        GameObject tempBody = Instantiate(Singleton<MnAssets>.ins.bodyChild);
        tempBody.transform.SetParent(parent);
        tempBody.transform.Reset();
    }
}
