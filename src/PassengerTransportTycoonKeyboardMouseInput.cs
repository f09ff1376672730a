/*
 * Turns InputController drag, release and pinch events into camera-rig movement. Drags pan so the
 * floor point under the pointer follows it, and pinches zoom around the pinch centre. A release
 * after a successful pan continues as a decaying flick: m_Pointer holds the last pointer that
 * panned, and Update replays its flick velocity through OnDrag each frame. Handlers attach only if
 * the InputController already exists when the component is enabled.
 */
using UnityEngine;

public class PassengerTransportTycoonKeyboardMouseInput : KeyboardMouseInput
{
    /// <summary>
    /// Share of flick velocity kept each frame: 10 pixels per frame becomes 8, then 6.4, and drops
    /// below the 0.1 cutoff after 21 frames.
    /// </summary>
    private const float k_FlickFactor = 0.8f;

    protected PointerActionInfo m_Pointer;
    protected bool m_Flick;

    public override bool shouldActivate
    {
        get
        {
            return true;
        }
    }

    protected override void OnEnable()
    {
        if (Singleton<InputController>.instanceExists)
        {
            InputController controller = Singleton<InputController>.instance;
            controller.spunWheel += OnWheel;
            controller.dragged += OnDrag;
            controller.released += OnRelease;
            controller.pinched += OnPinch;
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        if (!Singleton<InputController>.instanceExists)
        {
            return;
        }
        InputController controller = Singleton<InputController>.instance;
        controller.spunWheel -= OnWheel;
        controller.dragged -= OnDrag;
        controller.released -= OnRelease;
        controller.pinched -= OnPinch;
    }

    protected virtual void OnRelease(PointerActionInfo pointer)
    {
        // Only a drag that ended in a successful pan leaves m_Pointer set, so ignored or off-floor
        // drags start no flick.
        if (m_Pointer != null)
        {
            m_Flick = true;
        }
    }

    protected virtual void OnPinch(PinchInfo pinch)
    {
        // Pinches where either finger began over UI are ignored.
        if (cameraRig != null && !pinch.touch1.startedOverUI && !pinch.touch2.startedOverUI)
        {
            DoPinchZoom(pinch);
        }
    }

    protected void DoPinchZoom(PinchInfo pinch)
    {
        if (cameraRig.cachedCamera.orthographic)
        {
            float currentDistance = (pinch.touch1.currentPosition - pinch.touch2.currentPosition).magnitude;
            float previousDistance = (pinch.touch1.previousPosition - pinch.touch2.previousPosition).magnitude;
            // Ratio of old to new finger spread: spreading from 100 to 200 pixels gives 0.5 and
            // halves a size of 40 to 20, before clamping to the TestCamConfig limits.
            float zoomChange = previousDistance / currentDistance;
            float size = cameraRig.cachedCamera.orthographicSize * zoomChange;
            cameraRig.cachedCamera.orthographicSize = Mathf.Clamp(size, TestCamConfig.Min_Camera_Size, TestCamConfig.Max_Camera_Size);
            cameraRig.UICamera.orthographicSize = cameraRig.cachedCamera.orthographicSize;
            cameraRig.PanTo(cameraRig.lookPosition);
            return;
        }

        float currentPinchDistance = (pinch.touch1.currentPosition - pinch.touch2.currentPosition).magnitude;
        float previousPinchDistance = (pinch.touch1.previousPosition - pinch.touch2.previousPosition).magnitude;
        float zoomRatio = previousPinchDistance / currentPinchDistance;
        float previousZoomDist = cameraRig.zoomDist;
        cameraRig.SetZoom(zoomRatio * cameraRig.rawZoomDist);
        // Recomputed from the distance the rig actually ended at, so the pan below follows the
        // zoom that took effect rather than the one requested.
        zoomRatio = cameraRig.zoomDist / previousZoomDist;

        Vector2 pinchCenter = (pinch.touch1.currentPosition + pinch.touch2.currentPosition) * 0.5f;
        Ray ray = cameraRig.cachedCamera.ScreenPointToRay(pinchCenter);
        Vector3 worldCenter = Vector3.zero;
        float distance;
        // If the ray misses the floor, worldCenter stays at the origin and the pan heads toward
        // it.
        if (cameraRig.floorPlane.Raycast(ray, out distance))
        {
            worldCenter = ray.GetPoint(distance);
        }
        Vector3 offset = worldCenter - cameraRig.lookPosition;
        // Moving by offset times (1 - ratio) keeps the pinched ground point roughly in place: a
        // ratio of 0.8 with the point 10 units away moves the view 2 units toward it.
        PanCamera(offset * (1f - zoomRatio));
    }

    protected void PanCamera(Vector3 panAmount)
    {
        cameraRig.StopTracking();
        cameraRig.PanCamera(panAmount);
    }

    protected override void Update()
    {
        if (cameraRig != null)
        {
            DoKeyboardPan();
            DecayZoom();
            if (m_Flick)
            {
                // The flick moves the remembered pointer object itself and feeds it back through
                // OnDrag, which clears m_Flick and may drop m_Pointer.
                m_Pointer.previousPosition = m_Pointer.currentPosition;
                m_Pointer.currentPosition += m_Pointer.flickVelocity;
                m_Pointer.flickVelocity *= k_FlickFactor;
                OnDrag(m_Pointer);
                if (m_Pointer != null && m_Pointer.flickVelocity.magnitude > 0.1f)
                {
                    m_Flick = true;
                }
            }
        }
    }

    protected override void OnDrag(PointerActionInfo pointer)
    {
        m_Flick = false;
        if (cameraRig != null)
        {
            // Only the left mouse button, or touch 0 while a single touch is active, pans; these
            // early returns leave m_Pointer as it was.
            MouseButtonInfo mouseInfo = pointer as MouseButtonInfo;
            if (mouseInfo != null)
            {
                if (mouseInfo.mouseButtonId != 0)
                {
                    return;
                }
            }
            else
            {
                TouchInfo touchInfo = pointer as TouchInfo;
                if (touchInfo == null || touchInfo.touchId != 0 || Singleton<InputController>.instance.activeTouchCount > 1)
                {
                    return;
                }
            }

            if (!pointer.startedOverUI)
            {
                Ray ray = cameraRig.cachedCamera.ScreenPointToRay(pointer.currentPosition);
                float distance;
                if (cameraRig.floorPlane.Raycast(ray, out distance))
                {
                    Vector3 currentPoint = ray.GetPoint(distance);
                    ray = cameraRig.cachedCamera.ScreenPointToRay(pointer.previousPosition);
                    if (cameraRig.floorPlane.Raycast(ray, out distance))
                    {
                        // Shifting the look position by the difference of the two floor hits keeps
                        // the ground point under the pointer following it.
                        cameraRig.PanTo(cameraRig.lookPosition - (currentPoint - ray.GetPoint(distance)));
                        m_Pointer = pointer;
                        return;
                    }
                }
            }
        }
        // Reached when the pointer began over UI or a ray misses the floor, so no flick follows.
        m_Pointer = null;
    }
}
