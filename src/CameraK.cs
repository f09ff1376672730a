/*
 * Drags and zooms an orthographic camera within a box that widens as the camera zooms in.
 * MoveCamEasy sets a clamped goal that LateUpdate eases toward, ClampSize sets a clamped zoom goal
 * that SetCameraSize eases toward, and SetDesPos tweens to a point plus a fixed offset.
 */
using DG.Tweening;
using UnityEngine;

public class CameraK : MonoBehaviour
{
    public BoundK camBound;

    public float minZoom;
    public float maxZoom;
    BoundK newBound;

    [HideInInspector] public Plane m_FloorPlane;

    public float gragSpeed = 30;
    Vector3 desPos = Vector3.zero;
    [HideInInspector] public float moveSpeed = 0.5f;
    float gragSpeedZoom = 20;

    public Vector3 offset = new Vector3(-75.1f, 88f, -48.51f);

    private void Start()
    {
        cam = GetComponent<Camera>();
        sizeDes = cam.orthographicSize;

        // The box grows by maxZoom minus the current size on every side; for example, maxZoom 30
        // and size 20 turn minX 0 and maxX 100 into -10 and 110.
        float baseSize = -(cam.orthographicSize - maxZoom);

        newBound.minX = camBound.minX - baseSize;
        newBound.minY = camBound.minY - baseSize;
        newBound.minZ = camBound.minZ - baseSize;

        newBound.maxX = camBound.maxX + baseSize;
        newBound.maxY = camBound.maxY + baseSize;
        newBound.maxZ = camBound.maxZ + baseSize;
    }

    public void SetDesPos(Vector3 pos)
    {
        desPos = GetDesPos(pos);
        MoveToTarget(desPos);
    }

    Vector3 lookPos;

    private void LateUpdate()
    {
        // Each frame covers gragSpeed × deltaTime of the remaining gap; once within 0.01 units,
        // canGrag drops and the drag ends until the next MoveCamEasy call.
        if (Vector3.Distance(newPos, transform.position) > 0.01f && canGrag)
        {
            transform.localPosition = Vector3.Lerp(transform.localPosition, newPos, gragSpeed * Time.deltaTime);
        }
        else
        {
            canGrag = false;
        }

        // While the size differs from its goal, each zoom step also recomputes the drag box.
        if (cam.orthographicSize != sizeDes) SetCameraSize();
    }

    Vector3 newPos;

    bool canGrag;
    public void MoveCamEasy(float x, float y)
    {
        newPos = transform.position;
        // Offsets follow the camera's own right and up axes, not the world axes.
        newPos += transform.right * x;
        newPos += transform.up * y;
        ClampPos(ref newPos);
        canGrag = true;
    }

    public void MoveCamEasy(Vector3 pos)
    {
        newPos = pos;
        ClampPos(ref newPos);
        canGrag = true;
    }

    void ClampPos(ref Vector3 newPos)
    {
        newPos.x = Mathf.Clamp(newPos.x, newBound.minX, newBound.maxX);
        newPos.y = Mathf.Clamp(newPos.y, newBound.minY, newBound.maxY);
        newPos.z = Mathf.Clamp(newPos.z, newBound.minZ, newBound.maxZ);
    }

    public float ClampSize(float size)
    {
        // gragSpeed maps the size from 20 at minZoom to 120 at maxZoom, so halfway gives 70 and
        // drags are faster when zoomed out; it uses the size from before this change.
        gragSpeed = Mathf.Lerp(gragSpeedZoom, 120, (cam.orthographicSize - minZoom) / (maxZoom - minZoom));
        return sizeDes = Mathf.Clamp(size, minZoom, maxZoom);
    }


    Camera cam;
    float sizeDes;

    void SetCameraSize()
    {
        float baseSize = -(cam.orthographicSize - maxZoom);

        newBound.minX = camBound.minX - baseSize;
        newBound.minY = camBound.minY - baseSize;
        newBound.minZ = camBound.minZ - baseSize;

        newBound.maxX = camBound.maxX + baseSize;
        newBound.maxY = camBound.maxY + baseSize;
        newBound.maxZ = camBound.maxZ + baseSize;

        cam.orthographicSize = Mathf.Lerp(cam.orthographicSize, sizeDes, sizeMoveSpeed * Time.deltaTime);
    }



    Vector3 GetDesPos(Vector3 pos)
    {
        return pos + offset;
    }

    public float sizeMoveSpeed = 10;

    public void SetMoveSpeed(float speed)
    {
        moveSpeed = speed;
    }

    /// <summary>
    /// 移动到目标点
    /// </summary>
    public void MoveToTarget(Vector3 destination)
    {
        // moveSpeed is passed as the tween's duration in seconds, not as a speed.
        transform.DOLocalMove(destination, moveSpeed).SetEase(Ease.OutQuint);
    }
}
