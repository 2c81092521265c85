/*
 * Keeps background music going: once a second it checks whether the music source is enabled and
 * idle, and if so plays a randomly chosen clip from musics.
 */
using System.Collections;
using UnityEngine;

public class MnGeneralAudio : Singleton<MnGeneralAudio>
{
    public AudioClip[] musics;
    public AudioSourceX musicSource, coinShot, coinLoop;
    private void Start()
    {
        StartCoroutine(RandomMusic());
    }

    private IEnumerator RandomMusic()
    {
        // With no clips the coroutine ends at once and no music starts. A random pick may repeat
        // the last track.
        if (musics.Length > 0)
        {
            while (true)
            {
                if (musicSource.enabled && !musicSource.source.isPlaying)
                {
                    musicSource.SetClip(musics[Random.Range(0, musics.Length)]);
                    musicSource.Play();
                }

                yield return StartCoroutine(CoroutineUtils.WaitForUnscaledSeconds(1f));
            }
        }

        yield return null;
    }
}
