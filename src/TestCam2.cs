/*
 * Pans the camera this component sits on. A single-finger drag passes a screen-scaled offset to
 * camK.MoveCamEasy and records its direction. After DragEnd, Update keeps nudging the camera along
 * that direction until a countdown runs out. Pinch resizes the orthographic view through
 * camK.ClampSize and blocks dragging until two fingers lift. Tapping an object whose name contains
 * "part1" tints it red and restores the previous one.
 */
using System;
using UnityEngine;
using HedgehogTeam.EasyTouch;

/// <summary>
/// 这个脚本挂在到摄像机上
/// </summary>
public class TestCam2 : MonoBehaviour
{
    [Header("这个脚本挂在到摄像机上")]



    public string nameClickObj = "Part1";//点中指定物体后，操控摄像机

    /// <summary>
    /// Multiplies the drag as a fraction of the screen. For example, 100 px on a 1000 px wide
    /// screen gives -0.1 × 50 = -5.
    /// </summary>
    public float sensity = 50;
    /// <summary>
    /// The countdown starts here and falls by swipeFulloff per second. With the defaults 0.5 and 1,
    /// the glide lasts about 0.4 s before the timer drops below 0.1.
    /// </summary>
    public float AutoSwipeTimer = 0.5f;//预支时长 默认0.5s
    public float autoMoveDis = 1;//预判移动大小 默认1
    public float swipeFulloff = 1;//预判衰减

    Vector3 delta;
    GameObject clickedObj;
    CameraK camK;
    private Vector2 prePos = Vector3.zero;
    private Vector2 addDis = Vector3.zero;
    /// <summary>
    /// canSwipe turns on the glide after release. canGrag is false while a pinch is running.
    /// </summary>
    private bool canSwipe, canGrag=true;
    Gesture gesture;
    private float swipeDisTimer;
    Vector3 dir;
    private float autoMoveDisTimer;
    private Camera cam;
    private Transform camTransform;

    void OnEnable()
    {
        EasyTouch.On_Swipe += On_Swipe;
        EasyTouch.On_Drag += On_Drag;
        EasyTouch.On_Pinch += On_Pinch;
        EasyTouch.On_DragEnd += On_DragEnd;
        EasyTouch.On_TouchUp2Fingers += On_TouchUp2Fingers;
        EasyTouch.On_SimpleTap += On_SimpleTap;
    }
    void OnDisable()
    {
        EasyTouch.On_Swipe -= On_Swipe;
        EasyTouch.On_Drag -= On_Drag;
        EasyTouch.On_SimpleTap -= On_SimpleTap;
        EasyTouch.On_Pinch -= On_Pinch;
        EasyTouch.On_DragEnd -= On_DragEnd;
        EasyTouch.On_TouchUp2Fingers -= On_TouchUp2Fingers;

    }

    private void Start()
    {
        cam = GetComponent<Camera>();
        camK = cam.GetComponent<CameraK>();
        swipeDisTimer = AutoSwipeTimer;
        camTransform = cam.transform;
    }

    private void On_SimpleTap(Gesture gesture)
    {
        ShowRightCanvas(gesture);
    }

    private void ShowRightCanvas(Gesture gesture)
    {
        if (gesture.pickedObject != null)
        {
            // The match is a case-sensitive substring test against "part1".
            if (gesture.pickedObject.name.IndexOf("part1") != -1)
            {
                ResetColor();

                clickedObj = gesture.pickedObject;
                clickedObj.GetComponent<Renderer>().material.color = Color.red;

            }
        }
    }

    private void ResetColor()
    {
        if (clickedObj != null)
        {
            clickedObj.GetComponent<Renderer>().material.color = new Color(60 / 255f, 143 / 255f, 201 / 255f);
        }
    }


    private void On_Drag(Gesture gesture)
    {
        autoMoveDisTimer = autoMoveDis;
        // The gesture is kept for Update, whose stop test needs it to be non-null.
        this.gesture = gesture;
        if (!canGrag)
        {
            return;
        }
        // Returning early here leaves a drag that continues after a pinch ignored until the two
        // fingers lift.
        On_Swipe(gesture);
    }

    private void Update()
    {
        if (canSwipe)
        {
            On_AutoSwipe(gesture);
            swipeDisTimer -= swipeFulloff * Time.deltaTime;
            if (gesture != null && (swipeDisTimer < 0.1f))
            {
                swipeDisTimer = AutoSwipeTimer;
                canSwipe = false;
            }
        }
    }

    private void On_Swipe(Gesture gesture)
    {
        // Any new swipe cancels a glide that is still running.
        canSwipe = false;
        if (gesture.touchCount > 1)
        {
            return;
        }

        float x = -gesture.deltaPosition.x / Screen.width * sensity;
        float y = -gesture.deltaPosition.y / Screen.height * sensity;
        // The direction is normalized, so each glide step has length autoMoveDis whatever the
        // speed of the drag.
        dir = (camTransform.right * x + camTransform.up * y).normalized;//一会用来计算相机移动方向
        camK.MoveCamEasy(x, y);

    }


    private void On_AutoSwipe(Gesture gesture)
    {

        // Each frame aims at a point autoMoveDis ahead of where the camera is now.
        Vector3 disPos = camTransform.position + dir * autoMoveDis;
        camK.MoveCamEasy(disPos);
    }

    private void On_DragEnd(Gesture gesture)
    {
        canSwipe = true;
        swipeDisTimer = AutoSwipeTimer;
        // Mathf.Lerp clamps its factor to 0..1. For example, a delta of (0.5, 0) with autoMoveDis
        // 1 gives 0.25, so the timer becomes 0.1 + 0.25 × 0.9 = 0.325.
        float dragDis = gesture.deltaPosition.sqrMagnitude / (autoMoveDis * autoMoveDis); //拖动距离占比  1 拖动距离无限长  0拖动距离为0 1决定自动拖动的距离 
        autoMoveDisTimer = Mathf.Lerp(0.1f, autoMoveDis, dragDis);  //拖动距离越长 自动滑动距离越长
        prePos = Vector3.zero;
        addDis = Vector3.zero;
    }

    private void On_TouchUp2Fingers(Gesture gesture)
    {
        canGrag = true;
    }

    private void On_Pinch(Gesture gesture)
    {
        canGrag = false;
        // The pinch delta is subtracted, scaled by frame time, and the result is then passed
        // through camK.ClampSize before it is applied.
        float size = cam.orthographicSize - gesture.deltaPinch * Time.deltaTime;//方案2：直接改变相机距离改变相机的缩放倍数
        cam.orthographicSize = camK.ClampSize(size);//限制
    }
}
