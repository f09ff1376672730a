/*
 * A root transform found by the name "MainCamera" carries the camera object "WorldCamera". Drags
 * and swipes only set a target position for the root within X/Z bounds, and FixedUpdate glides the
 * root toward that target and toward stored angles on each physics step, so motion continues after
 * the finger lifts. Pinch moves the camera along its forward axis within a distance range, and
 * twist spins the root about world up. EasyTouch events are re-raised as this class's own events
 * for other scripts. Awake sets Instance and resets the rig, taking the bounds from BoundaryX and
 * BoundaryZ.
 */
using HedgehogTeam.EasyTouch;
using UnityEngine;
/// <summary>
/// 相机管理器
/// </summary>

public class CameraManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so the last instance to wake is the one reached through Instance.
    /// </summary>
    public static CameraManager Instance;
    //r中心点
    private Transform CameraRoot_;
    public Transform CameraRoot
    {
        get {
            // The lookup by object name is cached in the field, so the scene search repeats only
            // until it returns an object.
            if (CameraRoot_ == null)
            {
                CameraRoot_ = GameObject.Find("MainCamera").transform;
            }
            return CameraRoot_;
        }
       
    }
    //world相机 
    private GameObject WorldCameraObj_;
    public GameObject WorldCameraObj
    {
        get
        {
            if (WorldCameraObj_ == null)
            {
                // Find already returns a GameObject, so .gameObject yields that same object.
                WorldCameraObj_ = GameObject.Find("WorldCamera").gameObject;
            }
            return WorldCameraObj_;
        }

    }
    private Camera WorldCamera_;
    public Camera WorldCamera
    {
        get {
            if (WorldCamera_ == null)
            {
                WorldCamera_ = WorldCameraObj.GetComponent<Camera>();
            }
            return WorldCamera_;  
        }
    }


    //X轴限制
    RangeAttribute BoundX;
    //z轴限制
    RangeAttribute BoundZ;


    public float MoveSpeed = 10;
    /// <summary>
    /// Captured in Awake before InitWorldCamera repositions the camera, so it holds the starting
    /// distance from the scene layout.
    /// </summary>
    public float OriginDistance { get; private set; }

    #region Vector2 y min/max x min/max of 相机
    /// <summary>
    /// x holds the minimum and y holds the maximum. InitWorldCamera copies them into BoundX, and
    /// BoundaryZ into BoundZ.
    /// </summary>
    public Vector2 BoundaryX;
    public Vector2 BoundaryZ;
    #endregion
    #region 相机

    /// <summary>
    /// The position the root glides toward in FixedUpdate. Drag handlers and the public move
    /// methods write only this value and never the transform itself.
    /// </summary>
    Vector3 TargetPos;
    Vector3 EulerAngles;
    /// <summary>  获取正在使用的相机 </summary>
    Camera CurCamera;
    /// <summary>
    /// Distance range between the root and the proposed camera position that a pinch step may
    /// reach.
    /// </summary>
    float MinDistance = 20;
    float MaxDistance = 110;
    #region 委托
    public delegate void CameraOpreateHandler(Gesture gesture);//拖动委托
    public event CameraOpreateHandler On_SwipeStart;
    public event CameraOpreateHandler On_Swipe;
    public delegate void CameraHandler();
    public event CameraHandler On_SwipeCamera;
    public event CameraOpreateHandler On_Pinch;
    public event CameraOpreateHandler On_Twist;
    /// 单指
    public event CameraOpreateHandler On_SimpleTap;
    public event CameraOpreateHandler On_TouchUp;
    public event CameraOpreateHandler On_LongTapStart;
    public event CameraOpreateHandler On_LongTap;
    public event CameraOpreateHandler On_LongTapEnd;

    /// <summary>
    /// Subscribers return false to keep a drag from moving the camera. With several subscribers,
    /// only the last one's return value counts, which is how C# multicast delegates with a return
    /// value behave.
    /// </summary>
    public delegate bool CameraDragHandler(Gesture gesture);
    /// <summary> 检查摄像机是否可以拖动  返回false不移动相机 即检查拖动是否会移动摄像机 </summary>>
    public event CameraDragHandler CheckCameraCanDrag;
    #endregion
    #endregion
    void Awake()
    {
        Instance = this;
        // Has to run before InitWorldCamera moves the camera, or the recorded distance would be
        // the reset one.
        OriginDistance = GetCameraDistance();
        TargetPos = CameraRoot.position;
        EulerAngles = CameraRoot.eulerAngles;
        EasyTouch.On_Pinch += EasyTouch_On_Pinch;
        EasyTouch.On_PinchEnd += EasyTouch_On_PinchEnd;
        EasyTouch.On_PinchIn += EasyTouch_On_PinchIn;
        EasyTouch.On_PinchOut += EasyTouch_On_PinchOut;
        EasyTouch.On_Twist += EasyTouch_On_Twist;
        EasyTouch.On_TwistEnd += EasyTouch_On_TwistEnd;
        EasyTouch.On_DragStart += EasyTouch_On_DragStart; //拖动开始
        EasyTouch.On_SwipeStart += EasyTouch_On_SwipeStart; //滑动开始
        EasyTouch.On_Drag += EasyTouch_On_Drag;//拖动 
        EasyTouch.On_Swipe += EasyTouch_On_Swipe; //滑动
        EasyTouch.On_SimpleTap += EasyTouch_On_SimpleTap;
        EasyTouch.On_TouchUp += EasyTouch_On_TouchUp;

        // A second tap handler that only writes the picked object's name to the error log.
        EasyTouch.On_SimpleTap += OnSimpleTap;
        InitWorldCamera();
    }

    private void OnDestroy()
    {
        EasyTouch.On_Pinch -= EasyTouch_On_Pinch;
        EasyTouch.On_PinchEnd -= EasyTouch_On_PinchEnd;
        EasyTouch.On_PinchIn -= EasyTouch_On_PinchIn;
        EasyTouch.On_PinchOut -= EasyTouch_On_PinchOut;
        EasyTouch.On_Twist -= EasyTouch_On_Twist;
        EasyTouch.On_TwistEnd -= EasyTouch_On_TwistEnd;
        EasyTouch.On_DragStart -= EasyTouch_On_DragStart; //拖动开始
        EasyTouch.On_SwipeStart -= EasyTouch_On_SwipeStart; //滑动开始
        EasyTouch.On_Drag -= EasyTouch_On_Drag;//拖动 
        EasyTouch.On_Swipe -= EasyTouch_On_Swipe; //滑动
        EasyTouch.On_SimpleTap -= EasyTouch_On_SimpleTap;
        EasyTouch.On_TouchUp -= EasyTouch_On_TouchUp;

        EasyTouch.On_SimpleTap -= OnSimpleTap;
    }

    private void OnSimpleTap(Gesture gesture)
    {
        if (gesture.pickedObject)
        {
            Debug.LogError(gesture.pickedObject.name);
        }
       
    }

    private void EasyTouch_On_PinchIn(Gesture gesture)
    {
        // Twist is switched off while a pinch runs, and PinchEnd switches it back on.
        EasyTouch.SetEnableTwist(false);
        //调整相机远近
        if (CurCamera == null)
        {
            CurCamera = WorldCameraObj.GetComponent<Camera>();
        }
        // Each event adds 1 to the size until it reaches 30, and the pan bounds widen with it:
        // widening = 5 * (size / 10 - 1). For example, a size of 20 gives widening 5, so X becomes
        // -25..25 and Z becomes -20..20. These fixed numbers replace the inspector bounds.
        if (CurCamera.orthographicSize >= 30)
            return;
        CurCamera.orthographicSize += 1;
        float widening = 5 * (CurCamera.orthographicSize / 10 - 1);
        BoundX = new RangeAttribute(-20 + (-widening), 20 + (+widening));
        BoundZ = new RangeAttribute(-15 + (-widening), 15 + (+widening));
    }
    private void EasyTouch_On_PinchOut(Gesture gesture)
    {
        EasyTouch.SetEnableTwist(false);

        //调整相机远近
        if (CurCamera == null)
        {
            CurCamera = WorldCameraObj.GetComponent<Camera>();
        }
        // Each event takes 1 off the size until it reaches 10, and the bounds are left as they
        // are.
        if (CurCamera.orthographicSize <= 10)
            return;
        CurCamera.orthographicSize -= 1;
    }

    private void EasyTouch_On_Pinch(Gesture gesture)
    {

        EasyTouch.SetEnableTwist(false);
        // The step along forward is deltaPinch times frame time times 10, divided by the aspect
        // ratio. For example, deltaPinch 30, 0.02 s and a 16:9 screen (1.78) give 6 / 1.78, about
        // 3.4 units.
        Vector3 _targetPos = WorldCameraObj.transform.position + WorldCameraObj.transform.forward * (gesture.deltaPinch * Time.deltaTime * 10f / ((float)Screen.width / Screen.height));
        float distance = Vector3.Distance(CameraRoot_.position, _targetPos);
        // A step that would leave the 20..110 range is dropped whole rather than cut short.
        if (distance < MinDistance || distance > MaxDistance) return;
        // The orthographic size is set to the root distance itself, so the two values stay equal
        // after every accepted step.
        WorldCameraObj.GetComponent<Camera>().orthographicSize = distance;
        WorldCameraObj.transform.position = _targetPos;
        WorldCameraObj.transform.position = new Vector3(WorldCameraObj.transform.position.x, _targetPos.y, WorldCameraObj.transform.position.z);
        if (On_Pinch != null)
        {
            On_Pinch(gesture);
        }
    }

    private void EasyTouch_On_PinchEnd(Gesture gesture)
    {
        EasyTouch.SetEnableTwist(true);
    }
    private void EasyTouch_On_Twist(Gesture gesture)
    {
        EasyTouch.SetEnablePinch(false);
        // Turns the root about world up by twistAngle. EulerAngles is not changed, so FixedUpdate
        // turns the root back toward the stored angles.
        CameraRoot.Rotate(Vector3.up * gesture.twistAngle);
        if (On_Twist != null)
        {
            On_Twist(gesture);
        }

    }
    private void EasyTouch_On_TwistEnd(Gesture gesture)
    {
        EasyTouch.SetEnablePinch(true);
    }

    private void EasyTouch_On_DragStart(Gesture gesture)
    {
        // Drag start is routed through the swipe-start path, so subscribers see a single start
        // event for both gestures.
        EasyTouch_On_SwipeStart(gesture);
    }
    private void EasyTouch_On_SwipeStart(Gesture gesture)
    {
        if (On_SwipeStart != null)
        {
            On_SwipeStart(gesture);
        }
    }
    private void EasyTouch_On_Drag(Gesture gesture)
    {
        EasyTouch_On_Swipe(gesture);
    }
    private void EasyTouch_On_Swipe(Gesture gesture)
    {
        // When a subscriber refuses, the gesture is forwarded to On_Swipe listeners and the camera
        // stays put. On_Swipe is raised only in this case.
        if (CheckCameraCanDrag != null && !CheckCameraCanDrag(gesture))
        {
            if (On_Swipe != null)
            {
                On_Swipe(gesture);
            }
            return;
        }
        // The pan scales with the camera's distance from the root, so a camera farther away pans
        // more per pixel. For example, a 100 px move on a 1000 px wide screen at distance 25 with
        // MoveSpeed 10 gives 0.1 × 25 × 10 = 25 units against the root's right axis.
        float distance = Vector3.Distance(WorldCameraObj.transform.position, CameraRoot.transform.position);
        Vector3 _targetPos = TargetPos;
        _targetPos -= CameraRoot.transform.right * gesture.deltaPosition.x / Screen.width * distance * MoveSpeed;
        _targetPos -= CameraRoot.transform.forward * gesture.deltaPosition.y / Screen.height * distance * MoveSpeed;
        // A target on or past either bound is dropped rather than clamped, so the target stops at
        // the last step that landed inside.
        if (_targetPos.x <= BoundX.min || _targetPos.x >= BoundX.max)
            return;

        if (_targetPos.z <= BoundZ.min || _targetPos.z >= BoundZ.max)
            return;

        TargetPos = _targetPos;
        
    }

    private void EasyTouch_On_SimpleTap(Gesture gesture)
    {
        if (On_SimpleTap != null)
        {
            On_SimpleTap(gesture);
        }
    }

    private void EasyTouch_On_TouchUp(Gesture gesture)
    {
        if (On_TouchUp != null)
        {
            On_TouchUp(gesture);
        }
    }
    #region 相机

    private void FixedUpdate()
    {
        // In FixedUpdate, Time.deltaTime is the fixed step. At 0.02 s each step covers 20% of the
        // remaining gap, so the motion eases out, and it stops once the gap is within 0.1.
        // On_SwipeCamera fires on every moving step.
        if (Vector3.Distance(CameraRoot.position, TargetPos) > 0.1f)
        {
            CameraRoot.position = Vector3.Lerp(CameraRoot.transform.position, TargetPos, Time.deltaTime * 10f);
            if (On_SwipeCamera!=null)
            {
                On_SwipeCamera();
            }
        }
        else if (updateCamera != null)
        {
            // The callbacks run on the first step after the root arrives and are then cleared, so
            // each runs once. Any added while the root was moving fire together.
            updateCamera();
            updateCamera = null;
        }

        if (Vector3.Distance(CameraRoot.eulerAngles, EulerAngles) > 0.1f)
        {
            Quaternion rot = new Quaternion();
            rot.eulerAngles = EulerAngles;
            // Turns toward EulerAngles by at most 50 degrees per second.
            CameraRoot.rotation = Quaternion.RotateTowards(CameraRoot.rotation, rot, Time.deltaTime * 50f);
        }
    }
    #endregion

    /// <summary> 设置事件可响应 </summary>
    /// <param name="enable"></param>
    public static void SetTouchActive(bool enable)
    {
        // Switches all EasyTouch input on or off, not only the gestures handled here.
        EasyTouch.SetEnabled(enable);
    }

    /// <summary> 获取和最底层相机的高度差 默认为OriginDistance </summary>
    public float GetCameraDistance()
    {
        return Vector3.Distance(CameraRoot.position, WorldCameraObj.transform.position);
    }

    /// <summary> 还原Camera的角度和位置 </summary>
    public void InitWorldCamera()
    {
        TargetPos = new Vector3(0, 0, 0);
        CameraRoot.position = TargetPos;
        EulerAngles = new Vector3(0, 0, 0);
        // CameraRoot_ is already filled by the CameraRoot getter on the line above.
        CameraRoot_.eulerAngles = EulerAngles;
        WorldCamera.fieldOfView = 30;
        WorldCamera.farClipPlane = 50000;
        WorldCameraObj.transform.localPosition = new Vector3(0, 25, 0);
        WorldCameraObj.transform.localEulerAngles = new Vector3(65, 0, 0);
        // Restores the inspector bounds and so drops any widening made by PinchIn.
        BoundX = new RangeAttribute(BoundaryX.x, BoundaryX.y);
        BoundZ = new RangeAttribute(BoundaryZ.x, BoundaryZ.y);

    }

    /// <summary> 移动相机到某位置  callback 到达此位置后执行的方法 </summary>
    /// <param name="callback"></param>
    public void MoveCameraToPosition(Vector3 pos, CameraHandler callback = null)
    {
        //限制相机移动  和限制作战单位的移动一样
        Vector3 _pos = pos;
        // Each axis is clamped to its bound, and the target's y is left as it was, so the root
        // keeps its height.
        if (pos.x <= BoundX.min)
        {
            _pos.x = BoundX.min;
        }
        if (pos.x >= BoundX.max)
        {
            _pos.x = BoundX.max;
        }
        if (pos.z <= BoundZ.min)
        {
            _pos.z = BoundZ.min;
        }
        if (pos.z >= BoundZ.max)
        {
            _pos.z = BoundZ.max;
        }
        TargetPos.x = _pos.x;
        TargetPos.z = _pos.z;
        // Callbacks are combined with +=, so several calls queue several callbacks, and a null
        // callback adds nothing.
        updateCamera += callback;
    }
    private event CameraHandler updateCamera;
    /// <summary>
    /// Sets the target on x and z without clamping to the bounds and without a callback.
    /// </summary>
    public void SetTargetPOS(Vector3 pos)
    {
        TargetPos.x = pos.x;
        TargetPos.z = pos.z;
    }
}
