// Stands in for the EasyTouch plug-in (HedgehogTeam.EasyTouch): its static gesture events and the
// Gesture they pass. The console player raises them (Raise); SetEnabled/SetEnablePinch/SetEnableTwist
// switch them off as in the plug-in.
using System;

namespace HedgehogTeam.EasyTouch
{
    /// <summary>
    /// Fires static gesture events through Raise, one step at a time. A tap gives touch-up, then
    /// simple-tap. A swipe step first sets swipe to the nearest of eight directions from
    /// startPosition to position. A pinch step gives pinch-in or pinch-out by the sign of
    /// deltaPinch, then pinch. A pinch end gives pinch-end, then two-finger touch-up, and the
    /// two-finger touch-up still fires while pinch is off. The Resetting hook clears every event
    /// and turns all three flags back on.
    /// </summary>
    public class BaseFinger
    {
        public int touchCount;
        public UnityEngine.Vector2 startPosition;
        public UnityEngine.Vector2 position;
        public UnityEngine.Vector2 deltaPosition;
        public UnityEngine.GameObject pickedObject;
    }

    public class Gesture : BaseFinger
    {
        public EasyTouch.SwipeDirection swipe;
        public float deltaPinch;
        public float twistAngle;
    }

    public class EasyTouch : UnityEngine.MonoBehaviour
    {
        public enum SwipeDirection { None, Left, Right, Up, Down, UpLeft, UpRight, DownLeft, DownRight, Other, All }

        public delegate void TouchUpHandler(Gesture gesture);
        public delegate void SimpleTapHandler(Gesture gesture);
        public delegate void SwipeStartHandler(Gesture gesture);
        public delegate void SwipeHandler(Gesture gesture);
        public delegate void DragStartHandler(Gesture gesture);
        public delegate void DragHandler(Gesture gesture);
        public delegate void DragEndHandler(Gesture gesture);
        public delegate void PinchInHandler(Gesture gesture);
        public delegate void PinchOutHandler(Gesture gesture);
        public delegate void PinchHandler(Gesture gesture);
        public delegate void PinchEndHandler(Gesture gesture);
        public delegate void TwistHandler(Gesture gesture);
        public delegate void TwistEndHandler(Gesture gesture);

        public static event TouchUpHandler On_TouchUp;
        public static event TouchUpHandler On_TouchUp2Fingers;
        public static event SimpleTapHandler On_SimpleTap;
        public static event SwipeStartHandler On_SwipeStart;
        public static event SwipeHandler On_Swipe;
#pragma warning disable CS0414 // drag (a touch that starts on a picked object) and twist: no gesture of the player makes them
        public static event DragStartHandler On_DragStart;
        public static event DragHandler On_Drag;
        public static event DragEndHandler On_DragEnd;
        public static event PinchInHandler On_PinchIn;
        public static event PinchOutHandler On_PinchOut;
        public static event PinchHandler On_Pinch;
        public static event PinchEndHandler On_PinchEnd;
        public static event TwistHandler On_Twist;
        public static event TwistEndHandler On_TwistEnd;
#pragma warning restore CS0414

        internal static bool enable = true, enablePinch = true, enableTwist = true;

        static EasyTouch()
        {
            UnityEngine.StandIn.Resetting += () =>
            {
                On_TouchUp = null; On_TouchUp2Fingers = null; On_SimpleTap = null; On_SwipeStart = null;
                On_Swipe = null; On_DragStart = null; On_Drag = null; On_DragEnd = null; On_PinchIn = null;
                On_PinchOut = null; On_Pinch = null; On_PinchEnd = null; On_Twist = null; On_TwistEnd = null;
                enable = enablePinch = enableTwist = true;
            };
        }

        public static void SetEnabled(bool enable) { EasyTouch.enable = enable; }
        public static void SetEnablePinch(bool enable) { enablePinch = enable; }
        public static void SetEnableTwist(bool enable) { enableTwist = enable; }

        /// <summary>The kinds of gesture the console player feeds in.</summary>
        internal enum Kind { Tap, SwipeStart, Swipe, SwipeEnd, Pinch, PinchEnd }

        /// <summary>Raises the events EasyTouch raises for one step of a gesture, in its order.</summary>
        internal static void Raise(Kind kind, Gesture g)
        {
            if (!enable) return;
            switch (kind)
            {
                case Kind.Tap:
                    On_TouchUp?.Invoke(g);
                    On_SimpleTap?.Invoke(g);
                    break;
                case Kind.SwipeStart:
                    On_SwipeStart?.Invoke(g);
                    break;
                case Kind.Swipe:
                    g.swipe = Direction(g.position - g.startPosition);
                    On_Swipe?.Invoke(g);
                    break;
                case Kind.SwipeEnd:
                    On_TouchUp?.Invoke(g);
                    break;
                case Kind.Pinch:
                    if (!enablePinch) return;
                    if (g.deltaPinch < 0) On_PinchIn?.Invoke(g);
                    else if (g.deltaPinch > 0) On_PinchOut?.Invoke(g);
                    On_Pinch?.Invoke(g);
                    break;
                case Kind.PinchEnd:
                    if (enablePinch) On_PinchEnd?.Invoke(g);
                    On_TouchUp2Fingers?.Invoke(g);
                    break;
            }
        }

        // The nearest of the eight directions, by angle.
        private static SwipeDirection Direction(UnityEngine.Vector2 d)
        {
            if (d.x == 0 && d.y == 0) return SwipeDirection.None;
            int sector = ((int)Math.Round(Math.Atan2(d.y, d.x) / (Math.PI / 4)) + 8) % 8;
            return new[] { SwipeDirection.Right, SwipeDirection.UpRight, SwipeDirection.Up, SwipeDirection.UpLeft,
                SwipeDirection.Left, SwipeDirection.DownLeft, SwipeDirection.Down, SwipeDirection.DownRight }[sector];
        }
    }
}
