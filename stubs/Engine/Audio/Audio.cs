// Stands in for Unity's AudioSource, AudioListener and AudioClip (UnityEngine). Nothing sounds:
// a source keeps its clip, volume, mute, loop and playing state; a clip's length is 0 unless set.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public class AudioBehaviour : Behaviour
    {
    }

    public sealed class AudioListener : AudioBehaviour
    {
        static float _volume = 1;
        static bool _pause, hooked;

        static void Hook()
        {
            if (!hooked) StandIn.Resetting += Clear;
            hooked = true;
        }

        static void Clear() { _volume = 1; _pause = hooked = false; StandIn.Resetting -= Clear; }

        public static float volume { get => _volume; set { Hook(); _volume = Mathf.Clamp01(value); } }
        public static bool pause { get => _pause; set { Hook(); _pause = value; } }
    }

    public sealed class AudioSource : AudioBehaviour
    {
        float _volume = 1, startTime;
        bool playing, paused;

        public AudioClip clip { get; set; }
        public float volume { get => _volume; set => _volume = Mathf.Clamp01(value); }
        public bool mute { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;

        // A source plays until stopped, or (not looping) until its clip's length has passed.
        public bool isPlaying => playing && !paused && (loop || Time.time - startTime <= (clip == null ? 0 : clip.length));

        public void Play() { playing = clip != null; paused = false; startTime = Time.time; }
        public void Stop() { playing = paused = false; }
        public void Pause() { if (playing) paused = true; }
        public void UnPause() { paused = false; }
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) { }
    }
}
