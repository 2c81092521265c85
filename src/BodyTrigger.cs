/*
 * Turns trigger contacts on a car body into traffic penalties and GPS progress. Start finds the
 * car's EffectsBody on the root object, and each handler acts only when that body reports isMine,
 * so only the local player's car is scored.
 */
using UnityEngine;

public class BodyTrigger : MonoBehaviour {
    private EffectsBody effectsBody;

    void Start() {
        effectsBody = transform.root.gameObject.GetComponent<EffectsBody>();
    }

    void OnTriggerEnter(Collider other) {
        if (other.gameObject.name == "StopObj") {
            // A dot product below -0.25 means the marker faces against the car's forward axis, at
            // more than about 104 degrees, so the car is crossing it from the wrong side.
            if (Vector3.Dot(other.transform.forward, transform.forward) < -0.25f) {
                RedLightPass();
            }
        } else if (other.gameObject.name == "WayObj") {
            if (Vector3.Dot(other.transform.forward, transform.forward) < -0.25f) {
                WrongWay();
            }
        } else if (other.gameObject.tag == "gpsPoint") {
            GpsPoint();
        }
    }

    void RedLightPass() {
        if (effectsBody.isMine) {
            MnDebug.Log("RedLightPass");
            Singleton<MnMission>.ins.penalty++;
        }
    }

    void WrongWay() {
        if (effectsBody.isMine) {
            MnDebug.Log("WrongWay");
            Singleton<MnMission>.ins.penalty++;
        }
    }

    void GpsPoint() {
        if (effectsBody.isMine) {
            MnDebug.Log("PointGPS");
            Singleton<MnGPS>.ins.NextPoint();
        }
    }
}
