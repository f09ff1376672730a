/*
 * Pans and zooms the camera it sits on from EasyTouch gestures, passing the moves to the CameraK
 * component on the same object. One-finger drags move the camera directly. Releasing a fast drag
 * starts a short glide that Update runs each frame along the last drag direction. A pinch changes
 * the orthographic size and blocks drag panning until both fingers lift.
 */
using MelroNia;
using UnityEngine.Serialization;
using UnityEngine;
using HedgehogTeam.EasyTouch;

public class CamEasyTouchK : MonoBehaviour
{
    [Header("这个脚本挂在到摄像机上")]
    public   string nameClickObj = "Part1";
    Vector3 delta;
    GameObject clickedObj;
    public float sensity = 50f;
    CameraK camK;
    private  bool canSwipe;
    Gesture gesture;
    public  float AutoSwipeTimer = 0.5f;
    private  float swipeDisTimer;
    public  float autoMoveDis = 1f;
    public  float swipeFulloff = 1f;
    Vector3 dir;
    public  float canFlickDis = 60f; 
    private  float autoMoveDisTimer;
    Vector2 prePos = Vector3.zero;
    public float sizeMoveDis=5;
    Vector2 addDis = Vector3.zero;
    Camera cam;
    Transform camTransform;
    bool canGrag = true;
    private void OnEnable()
    {
        EasyTouch.On_Swipe += On_Swipe;
        EasyTouch.On_Drag += On_Drag;
        EasyTouch.On_Pinch += On_Pinch;
        EasyTouch.On_DragEnd += On_DragEnd;
        EasyTouch.On_TouchUp2Fingers += On_TouchUp2Fingers;
    }

    void OnDisable()
    {
        EasyTouch.On_Swipe -= On_Swipe;
        EasyTouch.On_Drag -= On_Drag;
        EasyTouch.On_Pinch -= On_Pinch;
        EasyTouch.On_DragEnd -= On_DragEnd;
        EasyTouch.On_TouchUp2Fingers -= On_TouchUp2Fingers;
    }

    void Start()
    {
        cam = GetComponent<Camera>();
        camK = cam.GetComponent<CameraK>();
        swipeDisTimer = AutoSwipeTimer;
        camTransform = cam.transform;
       
    }

    /// <summary>
    /// Stores the gesture for Update's null check, then forwards the movement to On_Swipe unless a
    /// pinch has turned dragging off.
    /// </summary>
    void On_Drag(Gesture gesture)
    {
        autoMoveDisTimer = autoMoveDis;
        this.gesture = gesture;
        if (!canGrag)
            return;
        On_Swipe(gesture);
    }


    /// <summary>
    /// While canSwipe is set, moves the camera by autoMoveDis along dir every frame and runs the
    /// timer down by swipeFulloff per second. With AutoSwipeTimer 0.5 and swipeFulloff 1, the glide
    /// stops after about 0.4 s, once the timer drops below 0.1.
    /// </summary>
    void Update()
    {
        if (canSwipe)
        {
            On_AutoSwipe(gesture);
            swipeDisTimer -= swipeFulloff * Time.deltaTime;
            if (gesture != null && swipeDisTimer < 0.1f)
            {
                swipeDisTimer = AutoSwipeTimer;
                canSwipe = false;
            }
        }
    }

    void On_Swipe(Gesture gesture)
    {
        // Any new swipe or drag cancels a glide that is still running.
        canSwipe = false;
        if (gesture.touchCount > 1) return;
        // The screen delta is divided by the screen size and negated, so the view moves against
        // the finger. For example, 20 px on a 1000 px wide screen with sensity 50 gives x = -1.
        float x = -gesture.deltaPosition.x / Screen.width * sensity;
        float y = -gesture.deltaPosition.y / Screen.height * sensity;
        // The direction is kept so the glide after release continues the same way.
        dir = (camTransform.right * x + camTransform.up * y).normalized;
        camK.MoveCamEasy(x, y);
    }

    void On_AutoSwipe(Gesture gesture)
    {
        Vector3 camPos = camTransform.position + dir * autoMoveDis;
        camK.MoveCamEasy(camPos);
    }

    void On_DragEnd(Gesture gesture)
    {
        // A glide starts only if the last frame's delta, squared, exceeds canFlickDis; with 60
        // that means more than about 7.7 px.
        if (gesture.deltaPosition.sqrMagnitude > canFlickDis)
        {
            canSwipe = true;
            swipeDisTimer = AutoSwipeTimer;
            float disSqr = gesture.deltaPosition.sqrMagnitude / (autoMoveDis * autoMoveDis);
            autoMoveDisTimer = Mathf.Lerp(0.1f, autoMoveDis, disSqr);
        }
        prePos = Vector3.zero;
        addDis = Vector3.zero;

    }
    void On_TouchUp2Fingers(Gesture gesture)
    {
        canGrag = true;

    }

    /// <summary>
    /// Clearing canGrag stops On_Drag from panning until On_TouchUp2Fingers sets it again.
    /// </summary>
    void On_Pinch(Gesture gesture)
    {
        canGrag = false;
        // Subtracts the pinch delta, scaled by frame time and sizeMoveDis, from the current size
        // and leaves range handling to ClampSize.
        float curSize = cam.orthographicSize - gesture.deltaPinch * Time.deltaTime * sizeMoveDis;
        camK.ClampSize(curSize);
      
    }
}
