// Stands in for Unity's engine core: simulated Time and the yield instructions of coroutines.
namespace UnityEngine
{
    public class Time
    {
        public const float step = 1f / 30f;
        internal static int frames;
        internal static bool inFixedStep;   // set while FixedUpdate runs: there deltaTime is the fixed step, as in Unity
        /// <summary>
        /// deltaTime is a fixed 1/30 s outside FixedUpdate here; in Unity it is the measured frame
        /// time.
        /// </summary>
        public static float deltaTime => inFixedStep ? fixedDeltaTime : step;
        public static float unscaledDeltaTime => step;
        public static float fixedDeltaTime => 0.02f;
        public static int frameCount => frames;
        public static float time => frames * step;
        public static float unscaledTime => time;
        /// <summary>
        /// realtimeSinceStartup follows the simulated frames here, unlike Unity, where it is
        /// wall-clock time.
        /// </summary>
        public static float realtimeSinceStartup => time;
    }

    public class YieldInstruction { }

    // A description only: the wait starts at each yield, so one instance can be yielded again and again.
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public abstract class CustomYieldInstruction : System.Collections.IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float seconds; float until;
        public WaitForSecondsRealtime(float time) { seconds = time; until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting
        {
            get
            {
                if (until < 0) until = Time.realtimeSinceStartup + seconds;
                if (Time.realtimeSinceStartup < until - 1e-4f) return true;
                until = -1; return false;
            }
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly System.Collections.Generic.Stack<System.Collections.IEnumerator> stack = new System.Collections.Generic.Stack<System.Collections.IEnumerator>();
        internal object wait;
        internal float resumeAt;
        internal int yieldFrame;
        internal bool stopped, done;
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        public event System.Action<AsyncOperation> completed;
        internal void Complete() { progress = 1; isDone = true; completed?.Invoke(this); }
    }
}
