// Stand-in for Unity's audio: AudioSource, AudioClip, AudioListener and Audio.AudioMixer (nothing is heard).
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // Only Stop clears isPlaying in this stub, while in Unity it also turns false once the
            // clip has finished playing.
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }
}

namespace UnityEngine.Audio
{
    /// <summary>Exposed parameters by name, each change logged; a cleared one has no override.</summary>
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            Debug.Log("AudioMixer " + name + ": " + value);
            values[name] = value;
            return true;
        }

        public bool ClearFloat(string name)
        {
            Debug.Log("AudioMixer " + name + ": cleared");
            return values.Remove(name);
        }

        public bool GetFloat(string name, out float value)
        {
            return values.TryGetValue(name, out value);
        }
    }
}
