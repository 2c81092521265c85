/*
 * Singleton wrapper that sets or clears exposed parameters of one AudioMixer by name, in decibels
 * or as on and off.
 */
using UnityEngine;
using UnityEngine.Audio;

public class MnMixer : Singleton<MnMixer>
{
    public AudioMixer audioMixer;

    public void SetMixer(string name, float db)
    {
        // -100 is a sentinel: instead of storing a value, the parameter's override is cleared, as
        // MnApplication does when unpausing.
        if (db == -100)
        {
            audioMixer.ClearFloat(name);
        }
        else
        {
            audioMixer.SetFloat(name, db);
        }
    }

    /// <summary>
    /// false -> -80, true -> 0
    /// </summary>
    public void SetMixer(string name, bool value)
    {
        if (value)
        {
            SetMixer(name, 0);
        }
        else
        {
            SetMixer(name, -80);
        }
    }
}
