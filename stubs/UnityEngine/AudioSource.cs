// Stand-in for UnityEngine.AudioSource: no sound device; keeps the clip, settings and play state.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        bool _playing;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }

        /// <summary>Playing from Play until Stop or Pause (clip lengths are unknown, so it does not end by itself).</summary>
        public bool isPlaying { get { return _playing && clip != null; } }

        public void Play() { _playing = clip != null; }
        public void Stop() { _playing = false; }
        public void Pause() { _playing = false; }
    }
}
