/*
 * Keeps the main orthographic camera looking at the ground plane y = 0, inside limits chosen from
 * how many buildings are finished, and moves it to chosen points. SetCamBoundsOut picks a level
 * from the finished-build count, and SetBounds reads that level's extent from a box collider. This
 * runs at start and again whenever the CameraMoveBounds message arrives. OnCameraFocus and
 * following set a target position and size, which Update approaches and LateUpdate writes out;
 * OnCameraJump tweens to its target instead. When nothing is focused, LateUpdate takes the current
 * position as the target, casts the four screen corners to the ground and pushes the camera back
 * inside limits that shrink as it zooms out.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using MelroNia;
using Lean.Touch;
using UnityEngine;


/// <summary>
/// 游戏相机控制
/// </summary>
[DefaultExecutionOrder(6)]
public class CameraCtrlt : MonoBehaviour
{
    /// <summary>
    /// Sets where the focused point ends up on screen: UP at 65% height, Center at the middle, Down
    /// at 25%, HeliCop at heliOffset (jumps only), and anything else at testRayX and testRayY.
    /// </summary>
    public enum FocusPos
    {
        UP,
        Center,
        Down,
        Custom,
        HeliCop
    }

    public Vector3 StartPos = new Vector3(145, 185, -200);
    public int maxZoomSize = 40;

    public float testRayX = 0.7f;
    public float testRayY = 0.35f;

    [NonSerialized] public Vector2 heliOffset = new Vector2(0.7f, 0.5f);

    public static CameraCtrlt Instance;

    /// <summary>
    /// Needs at least five entries, ordered from Level1 to LevelMax, because SetBounds reads them
    /// by index 0 to 4.
    /// </summary>
    public List<CamSize> sizeList;
    /// <summary>
    /// Total amount the limits shrink at the widest zoom, scaled by where the current size sits
    /// between the pinch clamps.
    /// </summary>
    public float MaxExtand;
    public Transform AudioListener;
    [NonSerialized] public Camera _mainCamera;
    private Transform _cameraTransform;
    Bounds _minBounds;
    float _maxBounds;
    public bool IsFocus { get; private set; }
    Bounds _curBounds;
    /// <summary>
    /// _targetPosition and _targetSize are the goals shared by the focus methods, Update and
    /// LateUpdate; _timer is the lerp factor that Update grows while following.
    /// </summary>
    Vector3 _targetPosition;
    Vector3 _audioOffset;
    LeanPinchCamera _pinch;
    float _cameraPreSize;
    float _targetSize;
    float _timer;
    Transform _followTarget;
    bool _isFollowing;
    public float jumpSpeed;
    public Vector3 guidCamOffset;
    private BoxCollider camCol;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        IsFocus = false;
        EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M(TypeOfMessage.CameraMoveBounds.ToString(),
            new EZMessageT.MessageDelegate(SetCamBoundsOut));
        _mainCamera = Camera.main;
        _cameraTransform = _mainCamera.transform;
        _cameraTransform.position = StartPos;

        // Bounds must be set before the _curBounds copy below, because that copy is taken from
        // _minBounds.
        SetCamBoundsOut("");

        _pinch = _mainCamera.GetComponent<LeanPinchCamera>();

        // Example: ClampMin 10, ClampMax 50 and size 30 give scale 0.5; with MaxExtand 20 the
        // limits lose 10 in each axis, 5 per side, since Bounds.Expand changes the full size.
        var scale = (_mainCamera.orthographicSize - _pinch.ClampMin) / (_pinch.ClampMax - _pinch.ClampMin);
        _curBounds = new Bounds(_minBounds.center, _minBounds.size);
        _curBounds.Expand(-scale * MaxExtand);

        var ray = _mainCamera.ViewportPointToRay(new Vector3(0.5f, 0.5f));
        var plane = new Plane(Vector3.up, Vector3.zero);
        plane.Raycast(ray, out var distance);
        // The listener is placed where the centre of the view meets the ground.
        AudioListener.position = ray.GetPoint(distance);

        _audioOffset = _cameraTransform.position - AudioListener.position;
    }
    
    /// <summary>
    /// The level argument is not read; only the finished-build count matters, so 5 finished gives
    /// Level3 and 9 or more gives LevelMax.
    /// </summary>
    public void SetCamBoundsOut(string level)
    {
        int BuildNum = GlobalData.Instance.GetBuildDoneNum();

        if (BuildNum <= 2)
        {
            SetBounds(CamSizeEnum.Level1);
        }
        else if (BuildNum <= 4)
        {
            SetBounds(CamSizeEnum.Level2);
        }
        else if (BuildNum <= 6)
        {
            SetBounds(CamSizeEnum.Level3);
        }
        else if (BuildNum <= 8)
        {
            SetBounds(CamSizeEnum.Level4);
        }
        else 
        {
            SetBounds(CamSizeEnum.LevelMax);
        }
    }
    
    private void SetBounds(CamSizeEnum sizeEnum)
    {
        CamSize camSize = default;
        switch (sizeEnum)
        {
            case CamSizeEnum.Level1:
                camSize = sizeList[0];
                break;
            case CamSizeEnum.Level2:
                camSize = sizeList[1];
                break;
            case CamSizeEnum.Level3:
                camSize = sizeList[2];
                break;
            case CamSizeEnum.Level4:
                camSize = sizeList[3];
                break;
            case CamSizeEnum.LevelMax:
                camSize = sizeList[4];
                break;
        }

        if (camCol == null)
        {
            camCol = GetComponent<BoxCollider>();
        }

        // Collider.bounds is empty while the collider is disabled, so it is switched on just long
        // enough to read its world-space box, then off again so it does not collide.
        camCol.enabled = true;
        // Only the x centre and the x width come from the level entry; the collider's transform
        // turns these local values into world bounds.
        camCol.center = new Vector3(camSize.center, 0, -0.140869f);
        camCol.size = new Vector3(camSize.size, 1, 0.364061f);
        _minBounds = camCol.bounds;
        camCol.enabled = false;
    }

    public void OnCameraEndFollow()
    {
        _isFollowing = false;
        _followTarget = null;
    }

    public void OnCameraStartFollow(Transform obj)
    {
        // A null target is ignored, and any follow already running carries on as it was.
        if (obj)
        {
            _followTarget = obj;
            _isFollowing = true;
        }
    }

    private void OnCameraSavePre()
    {
        _cameraPreSize = _mainCamera.orthographicSize;
    }

    private void OnCameraRecover()
    {
        IsFocus = true;
        _targetSize = _cameraPreSize;
    }

    public void OnCameraFocus(Vector3 worldPos, FocusPos focusPos = FocusPos.Custom)
    {
        IsFocus = true;
        // The size is set to maxZoomSize only while the ray is cast, so the offset matches the
        // view at the zoom the camera is heading to; it is then restored so the zoom can be eased.
        var recoverSize = _mainCamera.orthographicSize;
        _mainCamera.orthographicSize = this.maxZoomSize;
        Ray ray;
        switch (focusPos)
        {
            case FocusPos.UP:
                ray = _mainCamera.ViewportPointToRay(new Vector3(0.5f, 0.65f));
                break;
            case FocusPos.Center:
                ray = _mainCamera.ViewportPointToRay(new Vector3(0.5f, 0.5f));
                break;
            case FocusPos.Down:
                ray = _mainCamera.ViewportPointToRay(new Vector3(0.5f, 0.25f));
                break;
            default:
                ray = _mainCamera.ViewportPointToRay(new Vector3(testRayX, testRayY));
                break;
        }

        var plane = new Plane(Vector3.up, Vector3.zero);
        plane.Raycast(ray, out var distance);
        var offsetPos = ray.GetPoint(distance);
        // When worldPos lies on the ground plane, shifting the camera by this vector moves the
        // ground point under the chosen screen spot onto worldPos.
        var offset = worldPos - offsetPos;

        _targetPosition = _cameraTransform.position + offset;
        _mainCamera.orthographicSize = recoverSize;
        _targetSize = this.maxZoomSize;

        // Resetting _timer restarts the follow easing; outside following, LateUpdate copies
        // _targetPosition straight to the transform, so a focus moves the camera in one step.
        _timer = 0;
    }

    public void OnCameraJump(Vector3 worldPos, Action onEndCallback = null, FocusPos focusPos = FocusPos.Custom)
    {
        // Unlike a focus, a jump leaves IsFocus false, so LateUpdate keeps overwriting the
        // position with its clamped copy while the tween runs.
        IsFocus = false;
        var recoverSize = _mainCamera.orthographicSize;
        _mainCamera.orthographicSize = this.maxZoomSize;
        Ray ray;
        switch (focusPos)
        {
            case FocusPos.UP:
                ray = _mainCamera.ViewportPointToRay(new Vector3(0.5f, 0.65f));
                break;
            case FocusPos.Center:
                ray = _mainCamera.ViewportPointToRay(new Vector3(0.5f, 0.5f));
                break;
            case FocusPos.Down:
                ray = _mainCamera.ViewportPointToRay(new Vector3(0.5f, 0.25f));
                break;
            case FocusPos.HeliCop:
                ray = _mainCamera.ViewportPointToRay(new Vector3(heliOffset.x, heliOffset.y));
                break;
            default:
                ray = _mainCamera.ViewportPointToRay(new Vector3(testRayX, testRayY));
                break;
        }

        var plane = new Plane(Vector3.up, Vector3.zero);
        plane.Raycast(ray, out var distance);
        var offsetPos = ray.GetPoint(distance);
        var offset = worldPos - offsetPos;

        _targetPosition = _cameraTransform.position + offset;
        MoveToTarget(_targetPosition, onEndCallback);
    }

    public void MoveToTarget(Vector3 destination, Action onEndCallback = null)
    {
        // jumpSpeed is passed as the tween's duration in seconds, so a larger value gives a slower
        // glide; the callback runs once the tween completes.
        this._cameraTransform.DOLocalMove(destination, jumpSpeed).SetEase(Ease.OutQuint).OnComplete(() =>
        {
            onEndCallback?.Invoke();
        });
    }



    private void Update()
    {
        if (_isFollowing)
        {
            // Re-aiming every frame also resets _timer to 0, so the lerp below uses only 2 ×
            // deltaTime; at 60 fps the camera covers about 3% of the remaining gap each frame.
            OnCameraFocus(_followTarget.position);
        }


        if (_isFollowing)
        {
            _timer += Time.deltaTime * 2;
            _cameraTransform.position = Vector3.Lerp(_cameraTransform.position, _targetPosition, _timer);
        }
        else if (IsFocus)
        {
            _timer += Time.deltaTime * 2;
        }


        // Runs even when not following: a focus grows _timer above, so the zoom eases to its goal.
        this._pinch.Zoom = Mathf.Lerp(this._pinch.Zoom, this._targetSize, _timer);
    }

    private void LateUpdate()
    {
        // While following, Update owns the position and no clamping is done.
        if (_isFollowing)
        {
            return;
        }

        // Arriving within 0.1 in both position and size snaps the camera to its goals and ends the
        // focus.
        if (Vector3.Distance(_targetPosition, _cameraTransform.position) < 0.1f &&
            Math.Abs(this._targetSize - this._mainCamera.orthographicSize) < 0.1f)
        {
            _timer = 0;
            IsFocus = false;
            _cameraTransform.position = _targetPosition;
            this._pinch.Zoom = this._targetSize;
            return;
        }

        if (!IsFocus)
        {
            var size = _mainCamera.orthographicSize;
            // Setting the goal size to the current size leaves pinch zoom unopposed.
            _targetSize = size;

            var scale = (size - _pinch.ClampMin) / (_pinch.ClampMax - _pinch.ClampMin);
            _curBounds = new Bounds(_minBounds.center, _minBounds.size);
            _curBounds.Expand(-scale * MaxExtand);
            var ray0 = _mainCamera.ViewportPointToRay(new Vector3(0, 1));
            var ray1 = _mainCamera.ViewportPointToRay(new Vector3(1, 1));
            var ray2 = _mainCamera.ViewportPointToRay(new Vector3(0, 0));
            var ray3 = _mainCamera.ViewportPointToRay(new Vector3(1, 0));


            var plane = new Plane(Vector3.up, Vector3.zero);
            plane.Raycast(ray0, out float distance);

            var p0 = ray0.GetPoint(distance);
            plane.Raycast(ray1, out distance);
            var p1 = ray1.GetPoint(distance);
            plane.Raycast(ray2, out distance);
            var p2 = ray2.GetPoint(distance);
            plane.Raycast(ray3, out distance);
            var p3 = ray3.GetPoint(distance);


            // Ground hits of the top-left, bottom-right, bottom-left and top-right corners give
            // the visible extent. Only one side per axis is corrected, with the min side checked
            // first. Example: a limit min.x of 10 and a top-left hit at x 7 push the camera 3
            // units along +x.
            float minX = p0.x;
            float maxX = p3.x;
            float minZ = p2.z;
            float maxZ = p1.z;
            Vector3 position = _cameraTransform.position;

            if (_curBounds.min.x > minX)
            {
                float plusX = _curBounds.min.x - minX;
                position.x += plusX;
            }
            else if (_curBounds.max.x < maxX)
            {
                float minusX = maxX - _curBounds.max.x;
                position.x -= minusX;
            }

            if (_curBounds.min.z > minZ)
            {
                float plusZ = _curBounds.min.z - minZ;
                position.z += plusZ;
            }
            else if (_curBounds.max.z < maxZ)
            {
                float minusZ = maxZ - _curBounds.max.z;
                position.z -= minusZ;
            }

            _targetPosition = position;
        }

        _cameraTransform.position = _targetPosition;

        _pinch.Zoom = Mathf.Lerp(this._pinch.Zoom, this._targetSize, _timer);
    }

    /// <summary>
    /// 返回 点击点 到 摄像机看向中心地面焦点的距离
    /// </summary>
    /// <param name="worldPos"></param>
    /// <returns></returns>
    public float GetDistanceFromCameraCenter(Vector3 worldPos)
    {
        var ray = _mainCamera.ViewportPointToRay(new Vector3(0.5f, 0.5f));
        var plane = new Plane(Vector3.up, Vector3.zero);
        plane.Raycast(ray, out float distance);
        return Vector3.Distance(ray.GetPoint(distance), worldPos);
    }
}
