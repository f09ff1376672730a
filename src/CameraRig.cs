/*
 * Holds the camera over a look position on the floor: the camera sits zoomDist back along its own
 * forward axis from lookPosition, so panning moves the look position and zooming the distance.
 * rawZoomDist is the distance asked for; zoomDist is that distance within the limits. A tracked
 * object pulls the look position along until tracking stops.
 */
using UnityEngine;

public class CameraRig : MonoBehaviour
{
    public float minZoomDist = 10f;
    public float maxZoomDist = 60f;

    /// <summary>
    /// 地面高度
    /// </summary>
    public float floorY;

    /// <summary>
    /// UI 相机：正交大小跟随主相机
    /// </summary>
    public Camera UICamera;

    /// <summary>
    /// 跟随的物体，为空时不跟随
    /// </summary>
    [HideInInspector]
    public Transform trackingObject;

    public Camera cachedCamera { get; private set; }
    public Plane floorPlane { get; private set; }
    public Vector3 lookPosition { get; private set; }
    public float zoomDist { get; private set; }
    public float rawZoomDist { get; private set; }

    private void Awake()
    {
        cachedCamera = GetComponentInChildren<Camera>();
        floorPlane = new Plane(Vector3.up, new Vector3(0, floorY, 0));
        // Starts looking where the camera looks now, from where it is now.
        Ray ray = new Ray(cachedCamera.transform.position, cachedCamera.transform.forward);
        float distance;
        if (!floorPlane.Raycast(ray, out distance))
        {
            distance = minZoomDist;
        }
        lookPosition = ray.GetPoint(distance);
        rawZoomDist = zoomDist = distance;
    }

    private void LateUpdate()
    {
        if (trackingObject != null)
        {
            PanTo(trackingObject.position);
        }
    }

    public void PanTo(Vector3 position)
    {
        lookPosition = new Vector3(position.x, floorY, position.z);
        Apply();
    }

    public void PanCamera(Vector3 panAmount)
    {
        PanTo(lookPosition + panAmount);
    }

    public void SetZoom(float distance)
    {
        rawZoomDist = distance;
        zoomDist = Mathf.Clamp(distance, minZoomDist, maxZoomDist);
        Apply();
    }

    public void StopTracking()
    {
        trackingObject = null;
    }

    private void Apply()
    {
        cachedCamera.transform.position = lookPosition - cachedCamera.transform.forward * zoomDist;
    }
}
