// Stand-in for the Unity engine: plays an audio clip; a clip that does not loop stops after its length of real time.
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        float level = 1f;
        float pan;
        bool looping;
        [NonSerialized]
        bool playing;
        [NonSerialized]
        double started;

        public AudioClip clip { get; set; }

        public bool loop
        {
            get { return looping; }
            set
            {
                if (looping && !value && isPlaying && clip.length > 0f)
                {
                    started = EngineLoop.unscaledTime - (EngineLoop.unscaledTime - started) % clip.length;
                }
                looping = value;
            }
        }

        public float volume
        {
            get { return level; }
            set { level = Math.Clamp(value, 0f, 1f); }
        }

        public float panStereo
        {
            get { return pan; }
            set { pan = Math.Clamp(value, -1f, 1f); }
        }

        public bool isPlaying
        {
            get { return playing && !ReferenceEquals(clip, null) && (looping || EngineLoop.unscaledTime - started < clip.length); }
        }

        /// <summary>
        /// No sound is produced; Play only records the start on the unscaled clock that isPlaying
        /// measures against.
        /// </summary>
        public void Play()
        {
            playing = !ReferenceEquals(clip, null);
            started = EngineLoop.unscaledTime;
        }

        public void Stop()
        {
            playing = false;
        }
    }
}
