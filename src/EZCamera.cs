/*
 * A singleton MonoBehaviour that caches the main camera on Awake and tests whether world points
 * fall inside a camera's view, with a margin. Both tests project the point into viewport space and
 * reuse the _viewPos field as scratch.
 */
using UnityEngine;
using MelroNia;

/*
 * 第3方相机控制
 */
public class EZCamera : EZSingletonMono<EZCamera>
{
    /// <summary>
    /// 主摄像机
    /// </summary>
    public Camera MainCamera;
    /// <summary>
    /// 视口坐标
    /// </summary>
    private Vector3 _viewPos;

    protected EZCamera()
    {
    }

    private void Awake()
    {
        MainCamera = Camera.main;
    }

    /// <summary>
    /// Viewport x and y run from 0 to 1 across the screen, so with offset 0.2 a point at x = 1.15
    /// still counts; z &gt; 0 rejects points behind the camera.
    /// </summary>
    public bool IsInCamera(Camera camera, Vector3 worldPos, float offset = 0.2f)
    {
        _viewPos = camera.WorldToViewportPoint(worldPos);
        if (_viewPos.z > 0 && _viewPos.x >= 0 - offset && _viewPos.x <= 1 + offset && _viewPos.y >= 0 - offset && _viewPos.y <= 1 + offset)
        {
            return true;
        }
        return false;
    }

    public bool IsInMainCamera(Vector3 worldPos, float offset = 0.2f)
    {
        _viewPos = MainCamera.WorldToViewportPoint(worldPos);
        if (_viewPos.z > 0 && _viewPos.x >= 0 - offset && _viewPos.x <= 1 + offset && _viewPos.y >= 0 - offset && _viewPos.y <= 1 + offset)
        {
            return true;
        }
        return false;
    }
}
