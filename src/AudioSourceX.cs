using UnityEngine;

/// <summary>
/// An AudioSource that can be switched off; MnGeneralAudio reads enabled before playing music.
/// </summary>
public class AudioSourceX : MonoBehaviour
{
    public AudioSource source;

    public void SetClip(AudioClip clip)
    {
        source.clip = clip;
    }

    public void Play()
    {
        source.Play();
    }

    public void Stop()
    {
        source.Stop();
    }

    public void Enable(bool value)
    {
        enabled = value;

        if (!value)
        {
            Stop();
        }
    }
}
