// Stand-in for the Unity engine: a particle effect, with its child effects.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        [System.NonSerialized]
        bool playing;

        /// <summary>
        /// Stays true until Stop; in Unity a non-looping effect stops by itself.
        /// </summary>
        public bool isPlaying
        {
            get { return playing; }
        }

        public void Play()
        {
            Set(transform, true);
        }

        public void Stop()
        {
            Set(transform, false);
        }

        static void Set(Transform t, bool value)
        {
            foreach (ParticleSystem p in t.GetComponents<ParticleSystem>())
            {
                p.playing = value;
            }
            foreach (Transform child in t.children)
            {
                Set(child, value);
            }
        }
    }
}
