/*
 * Applies this scene's music and effects flags on Start. Each channel is on only when both the
 * saved player setting and the scene flag are true, and the music result also enables or disables
 * the music source.
 */
using UnityEngine;

public class MnSceneAudio : Singleton<MnSceneAudio>
{
    public bool music, effects;

    public void Start()
    {
        SetNow();
    }

    public void SetNow()
    {
        if (Singleton<MnPlayer>.ins.savePlayer.music)
        {
            Singleton<MnMixer>.ins.SetMixer("music", music);
            Singleton<MnGeneralAudio>.ins.musicSource.Enable(music);
        }
        else
        {
            Singleton<MnMixer>.ins.SetMixer("music", false);
            Singleton<MnGeneralAudio>.ins.musicSource.Enable(false);
        }

        if (Singleton<MnPlayer>.ins.savePlayer.effects)
        {
            Singleton<MnMixer>.ins.SetMixer("effects", effects);
        }
        else
        {
            Singleton<MnMixer>.ins.SetMixer("effects", false);
        }
    }
}
