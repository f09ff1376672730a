// Stands in for Unity's Input, Touch, TouchPhase and KeyCode. The console player (ConsolePlayer) sets
// the state of the current frame; it is cleared when the frame ends.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
    }

    public class Input
    {
        internal static readonly List<Touch> touchList = new List<Touch>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static bool mouseDown, mouseHeld;
        internal static Vector3 mousePos;

        static Input()
        {
            StandIn.FrameEnded += Clear;
            StandIn.Resetting += () => { Clear(); mousePos = Vector3.zero; };
        }

        /// <summary>Ends the one-frame state: keys and touches are released; the mouse stays where it was.</summary>
        internal static void Clear()
        {
            touchList.Clear();
            keysDown.Clear();
            mouseDown = mouseHeld = false;
        }

        public static Vector3 mousePosition => mousePos;
        public static int touchCount => touchList.Count;

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= touchList.Count) throw new ArgumentException("Index out of bounds.");
            return touchList[index];
        }

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        // A key pressed through the player is held for that one frame.
        public static bool GetKey(KeyCode key) => keysDown.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        // The player has no wheel.
        public static Vector2 mouseScrollDelta => Vector2.zero;
    }
}
