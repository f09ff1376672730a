/*
 * Keeps the orthographic main camera's ground view inside a box taken from the attached
 * BoxCollider, a box that grows as the camera zooms in. Each frame Update rebuilds the box from
 * the current zoom and raycasts the viewport corners onto the y = 0 plane. It then shifts a target
 * position so the view fits the box. Position and LeanPinchCamera zoom are lerped toward the
 * target with an accumulating timer, and followObj is placed under the screen centre. Within 0.1
 * of the target, the camera snaps there and the timer resets.
 */
using System;
using Lean.Touch;
using UnityEngine;

public class TestCameraCtrltK : MonoBehaviour
{

    public float MaxExtand;
    public Transform AudioListener;

    public static TestCameraCtrltK Instance;

    public enum FocusPos
    {
        UP,
        Center,
        Down,
        Custom
    }

    private Camera _mainCamera;
    
    private Transform _cameraTransform;

    private Bounds _minBounds;

    private float _maxBounds;

    private Bounds _curBounds;

    private Vector3 _targetPosition;

    public bool IsFocus { get; private set; }

    private Vector3 _audioOffset;

    private LeanPinchCamera _pinch;

    private float _cameraPreSize;
    private float _targetSize;

    [SerializeField]
    public Vector3 StartPos = new Vector3(145, 185, -200);

    public int maxZoomSize = 40;

    //0~1
    public float testRayX = 0.7f;
    public float testRayY = 0.35f;

    private float _timer;

    private Transform _followTarget;
    private bool _isFollowing;
    private void Awake()
    {
        // The static Instance is whichever component ran Awake last.
        Instance = this;
    }

    void Start()
    {
        IsFocus = false; 
        boundCol = GetComponent<BoxCollider>();
        
        _mainCamera = Camera.main;
        _cameraTransform = _mainCamera.transform;
        _cameraTransform.position = StartPos;
        _pinch = _mainCamera.GetComponent<LeanPinchCamera>();

        // Zoom fraction, 1 at ClampMin and 0 at ClampMax: with limits 10 and 60 and a size of 35
        // it is 0.5, scaling the collider's x and z by 1.5.
        var scale = (_pinch.ClampMax - _mainCamera.orthographicSize) / (_pinch.ClampMax - _pinch.ClampMin);
        _baseScale = transform.localScale;
        boundCol.transform.localScale = new Vector3(transform.localScale.x * (scale + 1), transform.localScale.y, transform.localScale.z * (scale + 1));
        _minBounds = boundCol.bounds;
        // Disabled once read (a disabled collider's bounds are empty), so the collider takes no
        // part in physics or raycasts.
        boundCol.enabled = false;
        _curBounds = new Bounds(_minBounds.center, _minBounds.size);
        // Expand grows each axis's size by the amount, moving each face out by half of it: scale
        // 0.5 with MaxExtand 20 adds 5 per side.
        _curBounds.Expand(scale * MaxExtand);
        var testRay = _mainCamera.ViewportPointToRay(new Vector3(0.5f, 0.5f));
        var floor = new Plane(Vector3.up, Vector3.zero);
        float distance;
        floor.Raycast(testRay, out distance);
        _audioOffset = _cameraTransform.position - AudioListener.position;
    }
    
    void Update()
    {
        // Settled: snap exactly to the target and return, so followObj is not moved on these
        // frames.
        if (Vector3.Distance(_targetPosition, _cameraTransform.position) < 0.1f 
            && Math.Abs(_targetSize - _mainCamera.orthographicSize) < 0.1f)
        {
            _timer = 0;
            IsFocus = false;
            _cameraTransform.position = _targetPosition;
            _pinch.Zoom = _targetSize;
            return;
        }

        // While IsFocus is true the stored target is kept; otherwise the target size is set to the
        // current size, so only position is corrected.
        if (!IsFocus)
        {
            var curZoomSize = _mainCamera.orthographicSize;
            _targetSize = curZoomSize;
            var scale = (_pinch.ClampMax - curZoomSize) / (_pinch.ClampMax - _pinch.ClampMin);
            // Unlike Start, the collider is scaled uniformly by ten times the zoom fraction, from
            // its own scale, so the scale does not build up frame on frame; the collider is
            // switched on just long enough to read its bounds.
            boundCol.transform.localScale = _baseScale * (scale * 10);
            boundCol.enabled = true;
            _minBounds = boundCol.bounds;
            boundCol.enabled = false;
            _curBounds = new Bounds(_minBounds.center, _minBounds.size);
            _curBounds.Expand(scale * MaxExtand);
            var topLeftRay = _mainCamera.ViewportPointToRay(new Vector3(0, 1));
            var topRightRay = _mainCamera.ViewportPointToRay(new Vector3(1, 1));
            var bottomLeftRay = _mainCamera.ViewportPointToRay(new Vector3(0, 0));
            var bottomRightRay = _mainCamera.ViewportPointToRay(new Vector3(1, 0));
            var floor = new Plane(Vector3.up, Vector3.zero);
            float distance;
            floor.Raycast(topLeftRay, out distance);
            var topLeftPoint = topLeftRay.GetPoint(distance);
            floor.Raycast(topRightRay, out distance);
            var topRightPoint = topRightRay.GetPoint(distance);
            floor.Raycast(bottomLeftRay, out distance);
            var bottomLeftPoint = bottomLeftRay.GetPoint(distance);
            floor.Raycast(bottomRightRay, out distance);
            var bottomRightPoint = bottomRightRay.GetPoint(distance);
            // Left and right edges come from the top-left and bottom-right hits, near and far
            // edges from bottom-left and top-right.
            var minX = topLeftPoint.x;
            var maxX = bottomRightPoint.x;
            var minZ = bottomLeftPoint.z;
            var maxZ = topRightPoint.z;
            var position = _cameraTransform.position;
            // Each axis is pushed back from one side only, minimum side first: a minimum x of -50
            // with the view's left edge at -60 moves the target by +10.
            if (_curBounds.min.x > minX)
            {
                var x = _curBounds.min.x - minX;
                position.x = position.x + x;
            }
            else if (_curBounds.max.x < maxX)
            {
                var x = maxX - _curBounds.max.x;
                position.x = position.x - x;
            }
            if (_curBounds.min.z > minZ)
            {
                var z = _curBounds.min.z - minZ;
                position.z = position.z + z;
            }
            else if (_curBounds.max.z < maxZ)
            {
                var z = maxZ - _curBounds.max.z;
                position.z = position.z - z;
            }
            _targetPosition = position;
        }
        _timer += Time.deltaTime;
        // Lerp clamps t to 1, so as _timer grows the camera closes in faster and lands on the
        // target once the timer reaches one second.
        _cameraTransform.position = Vector3.Lerp(_cameraTransform.position, _targetPosition, _timer);
        _pinch.Zoom = Mathf.Lerp(_pinch.Zoom, _targetSize, _timer);

        SetObjFollowCameraCenterOnGround(followObj);

    }

    /// <summary>
    /// Places obj where the screen-centre ray meets the y = 0 plane; Update passes followObj, so it
    /// must be assigned.
    /// </summary>
    public void SetObjFollowCameraCenterOnGround(Transform obj)
    {
        Ray ray = _mainCamera.ViewportPointToRay(new Vector3(0.5f, 0.5f));

        var floor = new Plane(Vector3.up, Vector3.zero);
        float distance;
        floor.Raycast(ray, out distance);
        var worldCenterPoint = ray.GetPoint(distance);

        obj.position = worldCenterPoint;
    }

    private BoxCollider boundCol;
    private Vector3 _baseScale;

    public float jumpSpeed;

    public Transform followObj;

    public Vector3 guidCamOffset;

    #region test
    /// <summary>
    /// World distance from the ground point under the screen centre to worldPos.
    /// </summary>
    public float GetDistanceFromCameraCenter(Vector3 worldPos)
    {
        Ray camCenterRay = _mainCamera.ViewportPointToRay(new Vector3(0.5f, 0.5f));

        var floor = new Plane(Vector3.up, Vector3.zero);
        float distance;
        floor.Raycast(camCenterRay, out distance);
        var cameraCenterPoint = camCenterRay.GetPoint(distance);

        return Vector3.Distance(cameraCenterPoint, worldPos); 
       
    }

    #endregion
}
