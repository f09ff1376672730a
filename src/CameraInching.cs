/*
 * Moves the main camera to a clicked object. Each frame it raycasts from the first touch into the
 * scene, and if the hit object has one particular name, it tweens the camera to that object's
 * local position plus a fixed offset while rotating it to a fixed angle. The camera is found by
 * its scene name in Awake, and the offset and angle are set in Start.
 */
using UnityEngine;

using DG.Tweening;

public class CameraInching: MonoBehaviour
{
    private Camera m_Camera;

    public Vector3 vec3;
    private Vector3 rotation;

    private bool WINDOWS_B;
    private bool ANDROID_B;

    private void Awake()
    {
        Initial();
    }

    // Use this for initialization
    void Start () {
        // Start overwrites any vec3 value set in the Inspector.
        vec3 = new Vector3(5, 610, -540);
        rotation = new Vector3(47f, 0, 0);
    }

    // Update is called once per frame
    void Update () {
        CheckPlatform();
    }

    public void Initial()
    {
        FindMainCamera();  
        ANDROID_B = true;
    }

    void FindMainCamera()
    {
        m_Camera = GameObject.Find("Main Camera").GetComponent<Camera>();
    }

    public void CheckPlatform()
    {

        RaycastHit rayHit;
        // For mouse input
        if (WINDOWS_B && Input.GetMouseButtonDown(0))
        {
            if(Physics.Raycast(m_Camera.ScreenPointToRay(Input.mousePosition), out rayHit))
            {
                Transform objectCollider = rayHit.collider.transform;
                CheckClickObject(objectCollider);
            }
            
        }
        
        //check if there is at least one touch
        if (ANDROID_B && Input.touchCount >= 1 && Input.GetMouseButtonDown(0) )
        {
            if (Physics.Raycast(m_Camera.ScreenPointToRay(Input.GetTouch(0).position), out rayHit))
            {
                Transform objectCollider = rayHit.collider.transform;
                CheckClickObject(objectCollider);
            }
            
        }
        
    }

    public void CheckClickObject(Transform colliderTarget)
    {
        string name = colliderTarget.name;
        // Only a collider whose object has exactly this name reacts; all other hits are ignored.
        if (name.Equals("Cube (6)"))
        {
            MoveToTarget(colliderTarget.localPosition);
        }

    }

    public void MoveToTarget(Vector3 targetPos)
    {
        // The target's local position plus vec3 becomes the camera's local position, and the move
        // and the rotation both last 0.5 seconds and run together.
        Vector3 destination = targetPos + vec3;
        m_Camera.transform.DOLocalMove(destination, 0.5f);
        m_Camera.transform.DOLocalRotate(rotation, 0.5f);
    }  

}
