using System.Collections;
using UnityEngine;

public static class CoroutineUtils
{
    /// <summary>
    /// Like WaitForSeconds but in unscaled time, so it also ends while the game is paused.
    /// </summary>
    public static IEnumerator WaitForUnscaledSeconds(float seconds)
    {
        float timer = 0f;

        while (timer < seconds)
        {
            yield return null;
            timer += Time.unscaledDeltaTime;
        }
    }
}
