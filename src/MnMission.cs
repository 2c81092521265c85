/*
 * Holds the mission spawn point and running stats. Awake copies time, cash and cashSecond from
 * StMission; penalty starts at zero and BodyTrigger raises it.
 */
using UnityEngine;

public class MnMission : Singleton<MnMission> {

    public Transform spawnPoint;

    [HideInInspector]
    public float time;
    [HideInInspector]
    public int cash;
    [HideInInspector]
    public int cashSecond;
    [HideInInspector]
    public int penalty;
    [HideInInspector]
    public float maxSpeed;

    internal new void Awake() {
        base.Awake();

        time = StMission.time;
        cash = StMission.cash;
        cashSecond = StMission.cashSecond;
    }

    void Start() {

    }

    void OnDestroy() {

    }
}
