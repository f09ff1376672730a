// Stands in for Unity's player window and touch screen: reads commands (run, click, key, drag, pinch,
// hold, show, quit), feeds them to Input, EasyTouch, Lean Touch, the UI and the OnMouse messages, runs the
// frames, and prints the UI tree as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using HedgehogTeam.EasyTouch;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class ConsolePlayer
    {
        private const int MoveFrames = 5; // frames a drag or pinch moves over, between touch down and up

        // The input of one frame: the touches, a pressed key, and what the gesture raises at the frame's start.
        private class FramePlan
        {
            public Touch[] touches = new Touch[0];
            public KeyCode? key;
            public Action raise;
        }

        private static readonly Queue<FramePlan> plans = new Queue<FramePlan>();
        private static bool quit;

        static ConsolePlayer()
        {
            StandIn.FrameStarting += Apply;
            StandIn.Resetting += () => { plans.Clear(); quit = false; };
        }

        /// <summary>Runs every command of the input until quit or its end, then quits.</summary>
        public static void Run(TextReader input)
        {
            quit = false;
            string line;
            while (!quit && (line = input.ReadLine()) != null) Execute(line);
            if (!quit) Execute("quit");
        }

        public static void Execute(string command)
        {
            command = command.Trim();
            if (command.Length == 0 || command.StartsWith("#")) return;
            int sp = command.IndexOf(' ');
            string verb = sp < 0 ? command : command.Substring(0, sp);
            string arg = sp < 0 ? "" : command.Substring(sp + 1).Trim();
            var args = arg.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                switch (verb)
                {
                    case "run": StandIn.Run(Number(args[0])); break;
                    case "click":
                        int nth = args.Length > 1 && int.TryParse(args[args.Length - 1], out int n) ? n : 0;
                        Click(nth > 0 ? arg.Substring(0, arg.LastIndexOf(' ')).TrimEnd() : arg, Math.Max(nth, 1));
                        break;
                    case "key":
                        if (!Enum.TryParse(arg, true, out KeyCode key) || !Enum.IsDefined(typeof(KeyCode), key)) throw new ArgumentException("no key " + arg);
                        Play(new FramePlan { key = key });
                        break;
                    case "drag": Drag(new Vector2(Number(args[0]), Number(args[1]))); break;
                    case "pinch": Pinch(Number(args[0])); break;
                    case "hold": Hold(args[0], Number(args[1])); break;
                    case "show": Show(arg); break;
                    case "quit":
                        quit = true;
                        StandIn.Quit();
                        break;
                    default: throw new ArgumentException("unknown command");
                }
            }
            catch (Exception e)
            {
                bool usage = e is ArgumentException || e is IndexOutOfRangeException || e is FormatException;
                Console.Error.WriteLine("[player] " + command + ": " + (usage ? e.Message : e.ToString()));
            }
        }

        private static float Number(string s) => float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);

        // Queues the frames and runs them.
        private static void Play(params FramePlan[] frames)
        {
            plans.Clear();
            foreach (var f in frames) plans.Enqueue(f);
            foreach (var f in frames) StandIn.Step();
        }

        // At a frame's start: sets Input's state for the frame (the mouse follows the first touch, as on a
        // phone) and raises the gesture's events.
        private static void Apply()
        {
            if (plans.Count == 0) return;
            var p = plans.Dequeue();
            Input.touchList.AddRange(p.touches);
            if (p.key.HasValue) Input.keysDown.Add(p.key.Value);
            if (p.touches.Length > 0)
            {
                var t = p.touches[0];
                Input.mousePos = t.position;
                Input.mouseDown = t.phase == TouchPhase.Began;
                Input.mouseHeld = t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled;
            }
            try
            {
                p.raise?.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
            }
        }

        private static Touch Finger(int id, Vector2 pos, Vector2 delta, TouchPhase phase) =>
            new Touch { fingerId = id, position = pos, deltaPosition = delta, phase = phase };

        private static Vector2 Centre => new Vector2(Screen.width / 2f, Screen.height / 2f);

        private static void Click(string name, int nth)
        {
            var go = Find(name, nth) ?? throw new ArgumentException("no active object " + name + (nth > 1 ? " number " + nth : ""));
            Vector2 pt = ScreenPoint(go);
            Play(new FramePlan
            {
                touches = new[] { Finger(0, pt, new Vector2(0, 0), TouchPhase.Began) },
                raise = () =>
                {
                    var data = new PointerEventData { position = pt };
                    foreach (var h in go.transform.GetComponents<IPointerDownHandler>()) h.OnPointerDown(data);
                    foreach (var h in go.transform.GetComponents<IPointerUpHandler>()) h.OnPointerUp(data);
                    var button = go.GetComponent<Button>();
                    if (button != null)
                    {
                        if (button.interactable && button.isActiveAndEnabled) button.onClick.Invoke();
                        else Console.Error.WriteLine("[player] " + name + " is not interactable");
                        return;
                    }
                    StandIn.SendMessage(go, "OnMouseDown");
                    StandIn.SendMessage(go, "OnMouseUpAsButton");
                    StandIn.SendMessage(go, "OnMouseUp");
                    EasyTouch.Raise(EasyTouch.Kind.Tap, new Gesture { touchCount = 1, startPosition = pt, position = pt, pickedObject = go });
                },
            });
        }

        // Where the object shows on the screen: through its canvas's camera, else (an overlay canvas)
        // its position in pixels; a world object through the main camera.
        private static Vector3 ScreenPoint(GameObject go)
        {
            var canvas = go.transform.GetComponentInParent<Canvas>();
            var cam = canvas != null ? canvas.worldCamera : Camera.main;
            if (cam != null) return cam.WorldToScreenPoint(go.transform.position);
            return canvas != null ? go.transform.position : (Vector3)Centre;
        }

        // One finger from the screen's centre: down, moving by d over MoveFrames frames, up. Nothing is
        // under it for EasyTouch to pick, so EasyTouch sees a swipe.
        private static void Drag(Vector2 d)
        {
            Vector2 start = Centre, step = d * (1f / MoveFrames);
            var frames = new List<FramePlan> { new FramePlan { touches = new[] { Finger(0, start, new Vector2(0, 0), TouchPhase.Began) } } };
            for (int i = 1; i <= MoveFrames; i++)
            {
                Vector2 pos = start + step * i;
                bool first = i == 1;
                frames.Add(new FramePlan
                {
                    touches = new[] { Finger(0, pos, step, TouchPhase.Moved) },
                    raise = () =>
                    {
                        var g = new Gesture { touchCount = 1, startPosition = start, position = pos, deltaPosition = step };
                        if (first) EasyTouch.Raise(EasyTouch.Kind.SwipeStart, g);
                        EasyTouch.Raise(EasyTouch.Kind.Swipe, g);
                    },
                });
            }
            Vector2 end = start + d;
            frames.Add(new FramePlan
            {
                touches = new[] { Finger(0, end, new Vector2(0, 0), TouchPhase.Ended) },
                raise = () => EasyTouch.Raise(EasyTouch.Kind.SwipeEnd, new Gesture { touchCount = 1, startPosition = start, position = end }),
            });
            Play(frames.ToArray());
        }

        // Two fingers on a horizontal line through the centre, their distance changing by d pixels
        // (positive: apart, a zoom in) over MoveFrames frames.
        private static void Pinch(float d)
        {
            Vector2 c = Centre;
            float spread0 = Math.Max(400f, 100f - d), step = d / MoveFrames;
            Touch[] Fingers(float spread, float delta, TouchPhase phase) => new[]
            {
                Finger(0, c - new Vector2(spread / 2, 0), new Vector2(-delta / 2, 0), phase),
                Finger(1, c + new Vector2(spread / 2, 0), new Vector2(delta / 2, 0), phase),
            };
            var frames = new List<FramePlan> { new FramePlan { touches = Fingers(spread0, 0, TouchPhase.Began) } };
            for (int i = 1; i <= MoveFrames; i++)
                frames.Add(new FramePlan
                {
                    touches = Fingers(spread0 + step * i, step, TouchPhase.Moved),
                    raise = () => EasyTouch.Raise(EasyTouch.Kind.Pinch, new Gesture { touchCount = 2, startPosition = c, position = c, deltaPinch = step }),
                });
            frames.Add(new FramePlan
            {
                touches = Fingers(spread0 + d, 0, TouchPhase.Ended),
                raise = () => EasyTouch.Raise(EasyTouch.Kind.PinchEnd, new Gesture { touchCount = 2, startPosition = c, position = c }),
            });
            Play(frames.ToArray());
        }

        // One finger held on the object for S seconds: pointer down on its first frame, up on its last.
        private static void Hold(string name, float seconds)
        {
            var go = Find(name) ?? throw new ArgumentException("no active object " + name);
            Vector2 pt = ScreenPoint(go);
            var data = new PointerEventData { position = pt };
            int n = (int)Math.Round(seconds * 30) + 1;
            var frames = new FramePlan[n];
            for (int i = 0; i < n; i++)
                frames[i] = new FramePlan { touches = new[] { Finger(0, pt, new Vector2(0, 0), i == 0 ? TouchPhase.Began : i == n - 1 ? TouchPhase.Ended : TouchPhase.Stationary) } };
            frames[0].raise = () => { foreach (var h in go.transform.GetComponents<IPointerDownHandler>()) h.OnPointerDown(data); };
            frames[n - 1].raise = () => { foreach (var h in go.transform.GetComponents<IPointerUpHandler>()) h.OnPointerUp(data); };
            Play(frames);
        }

        private static string PathOf(GameObject go)
        {
            var t = go.transform;
            string path = go.name;
            for (var p = t.parent; p != null; p = p.parent) path = p.gameObject.name + "/" + path;
            return path;
        }

        // The nth (from 1) active object with that name, or whose path from the root ends with it ("a/b").
        private static GameObject Find(string name, int nth = 1)
        {
            foreach (var go in StandIn.AllObjects)
            {
                if (go == null || !go.activeInHierarchy) continue;
                bool match = go.name == name;
                if (!match && name.Contains("/"))
                {
                    string path = PathOf(go);
                    match = path == name || path.EndsWith("/" + name);
                }
                if (match && --nth == 0) return go;
            }
            return null;
        }

        // Prints the active tree under NAME, or under each active top canvas.
        private static void Show(string name)
        {
            var sb = new StringBuilder();
            if (name.Length > 0) Print(Find(name) ?? throw new ArgumentException("no active object " + name), 0, sb);
            else
                foreach (var go in StandIn.AllObjects.ToList())
                    if (go != null && go.activeInHierarchy && go.GetComponent<Canvas>() != null
                        && (go.transform.parent == null || go.transform.parent.GetComponentInParent<Canvas>() == null))
                        Print(go, 0, sb);
            Console.Out.Write(sb.ToString());
        }

        private static string Num(float f) => f.ToString("0.###", CultureInfo.InvariantCulture);

        // One line an object: its name, indented two spaces a level, then what it shows.
        private static void Print(GameObject go, int depth, StringBuilder sb)
        {
            sb.Append(' ', depth * 2).Append(go.name);
            var text = go.GetComponent<Text>();
            if (text != null) sb.Append(" \"").Append((text.text ?? "").Replace("\n", "\\n")).Append('"');
            var tmp = go.GetComponent<TMP_Text>();
            if (tmp != null) sb.Append(" \"").Append((tmp.text ?? "").Replace("\n", "\\n")).Append('"');
            var slider = go.GetComponent<Slider>();
            if (slider != null) sb.Append(" slider=").Append(Num(slider.value));
            var image = go.GetComponent<Image>();
            if (image != null && image.fillAmount < 1f) sb.Append(" fill=").Append(Num(image.fillAmount));
            var group = go.GetComponent<CanvasGroup>();
            if (group != null && group.alpha < 1f) sb.Append(" alpha=").Append(Num(group.alpha));
            var button = go.GetComponent<Button>();
            if (button != null && !(button.interactable && button.enabled)) sb.Append(" [not interactable]");
            sb.Append('\n');
            var t = go.transform;
            for (int i = 0; i < t.childCount; i++)
            {
                var child = t.GetChild(i).gameObject;
                if (child.activeSelf) Print(child, depth + 1, sb);
            }
        }
    }
}
