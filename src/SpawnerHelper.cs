/*
 * Passes single values straight to a TSTrafficSpawner's Amount and refreshTime, and resets this
 * object's transform.
 */
using UnityEngine;

public class SpawnerHelper : MonoBehaviour {
    public TSTrafficSpawner tsTrafficSpawner;

    public void SetAmount(int value)
    {
        tsTrafficSpawner.Amount = value;
    }

    public void SetRefreshTime(float value)
    {
        tsTrafficSpawner.refreshTime = value;
    }

    public void ResetPos()
    {
        transform.Reset();
    }
}
