// Stands in for DOTween's Tween and Tweener (DG.Tweening): timing, delay, loops, ease, callbacks, kill.
using DG.Tweening.Core.Easing;

namespace DG.Tweening
{
    public abstract class Tween
    {
        public float timeScale = 1;
        internal object target, id;
        internal float duration, delay, elapsedDelay, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool isRelative, autoKill = true, independentUpdate;
        internal bool active = true, playing = true, started, complete;
        internal Sequence sequence;
        internal TweenCallback onStart, onPlay, onPause, onUpdate, onStepComplete, onComplete, onKill;

        internal float FullDuration => loops < 0 ? float.PositiveInfinity : duration * loops;
        // Length of this tween inside a sequence: its delay and its loops (infinite loops count as one).
        internal float SeqDuration => delay + duration * (loops < 0 ? 1 : loops);

        internal abstract void Startup();
        internal abstract void Apply(int loop, float easedPos);

        internal int LoopsDone(float e) => e >= FullDuration ? loops : duration <= 0 ? 0 : (int)(e / duration);

        // One update of a tween that runs on its own (not inside a sequence).
        internal void Update(float dt)
        {
            if (!playing) return;
            dt *= timeScale;
            if (elapsedDelay < delay)
            {
                elapsedDelay += dt;
                if (elapsedDelay < delay) return;
                dt = elapsedDelay - delay;
                elapsedDelay = delay;
            }
            Goto(elapsed + dt, true);
        }

        // Moves to the given elapsed time (after the delay), renders the value and fires the callbacks passed.
        internal void Goto(float e, bool callbacks)
        {
            if (!started)
            {
                started = true;
                Startup();
                if (callbacks) { onStart?.Invoke(); onPlay?.Invoke(); }
            }
            if (e < 0) e = 0;
            int oldLoops = LoopsDone(elapsed);
            bool wasComplete = complete, done = e >= FullDuration;
            if (done) e = FullDuration;
            elapsed = e;
            complete = done;
            Render();
            if (!callbacks || !active) return;
            onUpdate?.Invoke();
            for (int i = oldLoops, n = LoopsDone(e); i < n && active; i++) onStepComplete?.Invoke();
            if (done && !wasComplete && active)
            {
                onComplete?.Invoke();
                if (autoKill && sequence == null) Kill(false);
            }
        }

        // Places a tween inside its sequence at local time t (counted from its place there, delay included).
        internal void SeqGoto(float t, bool forward)
        {
            float e = t - delay;
            if (!forward) { if (started) Goto(e < 0 ? 0 : e, false); return; }
            if (e < 0 || (complete && e >= FullDuration)) return;
            Goto(e, true);
        }

        internal void Render()
        {
            int loop; float tau;
            if (complete) { loop = loops - 1; tau = 1; }
            else if (duration <= 0) { loop = 0; tau = 1; }
            else { loop = (int)(elapsed / duration); tau = (elapsed - loop * duration) / duration; }
            if (loopType == LoopType.Yoyo && loop % 2 == 1) tau = 1 - tau;
            Apply(loop, EaseManager.Evaluate(ease, tau));
        }

        internal void Kill(bool completeFirst)
        {
            if (!active) return;
            if (completeFirst) Complete();
            if (!active) return;
            active = playing = false;
            onKill?.Invoke();
            if (this is Sequence s) foreach (var item in s.items) item.tween?.Kill(false);
        }

        internal void Complete()
        {
            if (!active || complete) return;
            elapsedDelay = delay;
            // For infinite loops this runs on to the end of the current loop and fires its
            // callbacks; for example, elapsed 2.5 with duration 1 goes to 3. DOTween's Complete
            // has no effect on a tween with infinite loops.
            Goto(loops < 0 ? (LoopsDone(elapsed) + 1) * duration : FullDuration, true);
        }

        internal void Rewind(bool play)
        {
            elapsedDelay = 0;
            elapsed = 0;
            complete = false;
            if (started) Render();
            if (this is Sequence s) s.ResetTimeline();
            playing = play;
        }
    }

    public abstract class Tweener : Tween
    {
    }
}
