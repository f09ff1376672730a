/*
 * Base of the camera input schemes: finds the camera rig, pans it with the arrow and WASD keys,
 * zooms it with the wheel, and springs an over-asked zoom (a pinch past the limits) back to the
 * limit. Subclasses decide how drags move the rig.
 */
using UnityEngine;

public abstract class KeyboardMouseInput : MonoBehaviour
{
    /// <summary>
    /// 键盘平移速度（每秒世界单位）
    /// </summary>
    public float keyboardPanSpeed = 20f;

    /// <summary>
    /// 滚轮一格缩放的比例
    /// </summary>
    public float wheelZoomFactor = 0.1f;

    /// <summary>
    /// 超出缩放范围后每帧回弹的比例
    /// </summary>
    public float zoomDecayFactor = 0.2f;

    protected CameraRig cameraRig;

    public abstract bool shouldActivate { get; }

    protected virtual void Awake()
    {
        cameraRig = GetComponent<CameraRig>();
        if (cameraRig == null)
        {
            cameraRig = FindObjectOfType<CameraRig>();
        }
    }

    protected virtual void OnEnable()
    {
        if (Singleton<InputController>.instanceExists)
        {
            Singleton<InputController>.instance.spunWheel += OnWheel;
            Singleton<InputController>.instance.dragged += OnDrag;
        }
    }

    protected virtual void OnDisable()
    {
        if (Singleton<InputController>.instanceExists)
        {
            Singleton<InputController>.instance.spunWheel -= OnWheel;
            Singleton<InputController>.instance.dragged -= OnDrag;
        }
    }

    protected virtual void Update()
    {
        if (cameraRig != null)
        {
            DoKeyboardPan();
            DecayZoom();
        }
    }

    protected abstract void OnDrag(PointerActionInfo pointer);

    protected virtual void OnWheel(WheelInfo wheel)
    {
        if (cameraRig != null)
        {
            cameraRig.SetZoom(cameraRig.rawZoomDist * (1f - wheel.zoomAmount * wheelZoomFactor));
        }
    }

    protected void DoKeyboardPan()
    {
        Vector3 pan = Vector3.zero;
        if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W)) pan.z += 1;
        if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S)) pan.z -= 1;
        if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D)) pan.x += 1;
        if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A)) pan.x -= 1;
        if (pan != Vector3.zero)
        {
            // Along the camera's own ground axes.
            Transform cam = cameraRig.cachedCamera.transform;
            Vector3 forward = new Vector3(cam.forward.x, 0, cam.forward.z).normalized;
            Vector3 right = new Vector3(cam.right.x, 0, cam.right.z).normalized;
            cameraRig.StopTracking();
            cameraRig.PanCamera((forward * pan.z + right * pan.x) * keyboardPanSpeed * Time.deltaTime);
        }
    }

    protected void DecayZoom()
    {
        if (cameraRig.rawZoomDist != cameraRig.zoomDist)
        {
            float raw = Mathf.Lerp(cameraRig.rawZoomDist, cameraRig.zoomDist, zoomDecayFactor);
            cameraRig.SetZoom(Mathf.Abs(raw - cameraRig.zoomDist) < 0.01f ? cameraRig.zoomDist : raw);
        }
    }
}
