/*
 * Hides traffic cars that enter this trigger by deactivating the object that holds their parent
 * TrafficOptimizer, rather than destroying it.
 */
using UnityEngine;

public class SpawnDestroyer : MonoBehaviour 
{
    private void OnTriggerEnter(Collider other) 
    {
        if (other.gameObject.tag == "TrafficCar") 
        {
            TrafficOptimizer trafficOptimizer = other.transform.GetComponentInParent<TrafficOptimizer>();
            trafficOptimizer.gameObject.SetActive(false);
            MnDebug.Log("SpawnDestroyer!!!");
        }
    }
}
