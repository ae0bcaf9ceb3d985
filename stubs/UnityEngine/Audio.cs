// A plain stand-in for the Unity engine, not the engine: AudioSource keeps its state; there is no
// sound device.
namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1;
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }
}
