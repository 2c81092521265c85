/*
 * At Start, spawns the player's last car prefab at this object's position and rotation.
 */
using UnityEngine;

public class SpawnPointGarage : MonoBehaviour {

    void Start() {
        Instantiate(Singleton<MnAssets>.ins.dbBody.GetByID(Singleton<MnPlayer>.ins.savePlayer.lastCar).gameObject, transform.position, transform.rotation);
    }

}
