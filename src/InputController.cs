/*
 * Reads touches and the mouse each frame and reports gestures: a pointer that moves past the drag
 * threshold is dragged every frame it moves, every pointer is released when it lifts, two moving
 * touches pinch, and the wheel spins. Touches win over the mouse while any is down.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Events go out only to subscribers: dragged, pinched and spunWheel are skipped when nobody is
/// attached, and released uses a null-conditional call.
/// </summary>
public class InputController : Singleton<InputController>
{
    /// <summary>
    /// 移动超过这么多像素才算拖动
    /// </summary>
    public float dragThreshold = 10f;

    /// <summary>
    /// Multiplies the wheel's vertical scroll delta, e.g. a delta of 1 with sensitivity 2 sends
    /// zoomAmount 2.
    /// </summary>
    public float wheelSensitivity = 1f;

    public event Action<WheelInfo> spunWheel;
    public event Action<PointerActionInfo> dragged;
    public event Action<PointerActionInfo> released;
    public event Action<PinchInfo> pinched;

    /// <summary>
    /// Tracked touches by fingerId, kept from the first frame a finger is seen until it is
    /// released.
    /// </summary>
    private Dictionary<int, TouchInfo> touches = new Dictionary<int, TouchInfo>();
    /// <summary>
    /// Scratch list reused every frame so UpdateTouches allocates no new list.
    /// </summary>
    private List<int> liftedTouches = new List<int>();
    /// <summary>
    /// Null whenever button 0 is not being tracked.
    /// </summary>
    private MouseButtonInfo mouseInfo;

    public int activeTouchCount { get { return touches.Count; } }

    private void Update()
    {
        // Stays on the touch path while tracked touches remain, even after Input.touchCount drops
        // to 0, so those touches still get released; the mouse is not read that frame.
        if (Input.touchCount > 0 || touches.Count > 0)
        {
            UpdateTouches();
        }
        else
        {
            UpdateMouse();
        }
        // Read on both paths, so the wheel works during touches too.
        float wheel = Input.mouseScrollDelta.y;
        if (wheel != 0 && spunWheel != null)
        {
            spunWheel(new WheelInfo { zoomAmount = wheel * wheelSensitivity });
        }
    }

    private void UpdateTouches()
    {
        liftedTouches.Clear();
        // Every tracked touch starts as lifted; each one still down this frame is struck off
        // below.
        liftedTouches.AddRange(touches.Keys);
        TouchInfo moved1 = null;
        TouchInfo moved2 = null;
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            TouchInfo info;
            // A touch first seen already Ended is added here but was not in liftedTouches, so it
            // is released on the next frame.
            if (!touches.TryGetValue(touch.fingerId, out info))
            {
                info = new TouchInfo { touchId = touch.fingerId };
                // Whether the touch began over UI is fixed here and not updated later.
                Begin(info, touch.position, EventSystem.current.IsPointerOverGameObject(touch.fingerId));
                touches.Add(touch.fingerId, info);
            }
            // Ended or Canceled touches skip Move and stay in liftedTouches, so they are released
            // below.
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                continue;
            }
            liftedTouches.Remove(touch.fingerId);
            // Only the first two touches that moved are kept for the pinch; a third is ignored.
            if (Move(info, touch.position))
            {
                if (moved1 == null) moved1 = info;
                else if (moved2 == null) moved2 = info;
            }
        }
        // Needs two touches moving this frame; each may also have raised dragged inside Move.
        if (moved2 != null && pinched != null)
        {
            pinched(new PinchInfo { touch1 = moved1, touch2 = moved2 });
        }
        // Touches missing this frame or ended have lifted.
        foreach (int id in liftedTouches)
        {
            TouchInfo info = touches[id];
            // Removed before released fires, so activeTouchCount inside a handler already excludes
            // it.
            touches.Remove(id);
            released?.Invoke(info);
        }
    }

    private void UpdateMouse()
    {
        Vector2 position = Input.mousePosition;
        // Also starts tracking a button already held when the mouse path resumes, such as after
        // the last touch lifts.
        if (Input.GetMouseButtonDown(0) || (mouseInfo == null && Input.GetMouseButton(0)))
        {
            mouseInfo = new MouseButtonInfo { mouseButtonId = 0 };
            Begin(mouseInfo, position, EventSystem.current.IsPointerOverGameObject(-1));
        }
        else if (mouseInfo != null)
        {
            if (Input.GetMouseButton(0))
            {
                Move(mouseInfo, position);
            }
            else
            {
                MouseButtonInfo info = mouseInfo;
                // Cleared before released fires, so the next press starts a fresh pointer.
                mouseInfo = null;
                released?.Invoke(info);
            }
        }
    }

    private void Begin(PointerActionInfo info, Vector2 position, bool overUI)
    {
        // All three positions are equal, so the first Move measures its delta from the start
        // point.
        info.startPosition = info.currentPosition = info.previousPosition = position;
        // Unscaled real time, unaffected by Time.timeScale.
        info.startTime = Time.realtimeSinceStartup;
        info.startedOverUI = overUI;
    }

    /// <summary>
    /// 更新位置；拖动中且移动了就发出 dragged，返回是否移动
    /// </summary>
    private bool Move(PointerActionInfo info, Vector2 position)
    {
        info.previousPosition = info.currentPosition;
        info.currentPosition = position;
        info.delta = position - info.previousPosition;
        // flickVelocity is the same per-frame pixel delta, not divided by frame time.
        info.flickVelocity = info.delta;
        // Path length, not distance from start: 6 px right then 5 px left totals 11 and passes a
        // threshold of 10 though the pointer is 1 px from where it began.
        info.totalMovement += info.delta.magnitude;
        // A still pointer returns before the drag check, so it raises no dragged that frame.
        if (info.delta == Vector2.zero)
        {
            return false;
        }
        // isDrag is never cleared here, so once a pointer drags it stays a drag until it is
        // released.
        if (!info.isDrag && info.totalMovement > dragThreshold)
        {
            info.isDrag = true;
        }
        if (info.isDrag && dragged != null)
        {
            dragged(info);
        }
        return true;
    }
}
