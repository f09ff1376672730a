// Stands in for Unity's ParticleSystem (UnityEngine): no particles, only the play state and start colour.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        bool playing, paused;

        public bool isPlaying => playing && !paused;
        public bool isPaused => paused;
        public bool isStopped => !playing;
        public Color startColor { get; set; } = Color.white;

        ParticleSystem[] Systems(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this };

        public void Play(bool withChildren = true) { foreach (var p in Systems(withChildren)) { p.playing = true; p.paused = false; } }
        public void Stop(bool withChildren = true) { foreach (var p in Systems(withChildren)) p.playing = p.paused = false; }
        public void Pause(bool withChildren = true) { foreach (var p in Systems(withChildren)) if (p.playing) p.paused = true; }
        /// <summary>
        /// Empty here, as no particles are held; Unity's Clear removes the live particles.
        /// </summary>
        public void Clear(bool withChildren = true) { }
    }
}
