// Stand-in for the Unity engine: AudioClip and AudioSource (no sound: they record what plays).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioClip : Object { }

    public sealed class AudioSource : Behaviour
    {
        private bool playing;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool mute { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get { return playing && clip != null && isActiveAndEnabled; } }
        public List<AudioClip> OneShots { get; } = new List<AudioClip>();

        public void Play()
        {
            if (!isActiveAndEnabled) { Debug.LogWarning("Can not play a disabled audio source"); return; }
            playing = true;
        }

        public void Stop() { playing = false; }

        /// <summary>
        /// volumeScale is ignored and the clip is only recorded, whereas Unity plays it scaled by
        /// that volume.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (!isActiveAndEnabled) { Debug.LogWarning("Can not play a disabled audio source"); return; }
            OneShots.Add(clip);
        }
    }
}
