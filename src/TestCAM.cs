/*
 * Single-finger drags and swipes step the assigned camera by a unit axis vector per event. Pinch
 * changes its orthographic size. Tapping an object whose name contains "m1" tints it red and
 * restores the previously tinted one. The handlers are attached to EasyTouch's static events in
 * OnEnable, so they respond to touches anywhere in the scene, while Update only logs the raw
 * single-touch delta.
 */
using System;
using UnityEngine;
using HedgehogTeam.EasyTouch;

public class TestCAM : MonoBehaviour
{
    public float speed = 1;//平移速度
    public Camera cam;
    Vector3 delta;
    /// <summary>
    /// The object currently tinted red, kept so the next tap can restore its color before another
    /// object is picked.
    /// </summary>
    GameObject cube;
    CameraK camK;

    void OnEnable()
    {
        EasyTouch.On_Swipe += On_Swipe;
        EasyTouch.On_Drag += On_Drag;
        EasyTouch.On_Pinch += On_Pinch;
        EasyTouch.On_SimpleTap += On_SimpleTap;
    }
    void OnDisable()
    {
        EasyTouch.On_Swipe -= On_Swipe;
        EasyTouch.On_Drag -= On_Drag;
        EasyTouch.On_SimpleTap -= On_SimpleTap;
        EasyTouch.On_Pinch -= On_Pinch;

    }

    private void Start()
    {
        camK = cam.GetComponent<CameraK>();
    }

    private void On_SimpleTap(Gesture gesture)
    {
        if (gesture.pickedObject != null)
        {
            // The name test is a substring match, so any name containing "m1", such as "m10",
            // qualifies. The previous selection is reset before this one is tinted, so at most one
            // object is red at a time.
            if (gesture.pickedObject.name.IndexOf("m1") != -1)
            {
                ResetColor();

                cube = gesture.pickedObject;
                cube.GetComponent<Renderer>().material.color = Color.red;

            }
        }
    }

    private void ResetColor()
    {
        if (cube != null)
        {
            // Writes one fixed color, so an object is not restored to whatever color it had before
            // it was tinted.
            cube.GetComponent<Renderer>().material.color = new Color(60 / 255f, 143 / 255f, 201 / 255f);
        }
    }


    private void On_Drag(Gesture gesture)
    {
        // Drags reuse the swipe handler, so a drag moves the camera in the same fixed steps as a
        // swipe.
        On_Swipe(gesture);
    }

    private void On_Swipe(Gesture gesture)
    {
        // Multi-touch gestures are left to the pinch handler, and only one finger moves the
        // camera.
        if (gesture.touchCount > 1)
        {
            return;
        }

        EasyTouch.SwipeDirection dir = gesture.swipe;
        switch (dir)
        {
            case EasyTouch.SwipeDirection.Up:
                {
                    // Each event moves the camera by the length of a unit axis vector, one world
                    // unit, whatever the speed of the gesture.
                    this.cam.transform.Translate(cam.transform.up, Space.World);//世界坐标下移动
                    break;
                }
            case EasyTouch.SwipeDirection.Down:
                {

                    this.cam.transform.Translate(-cam.transform.up, Space.World);//世界坐标下下移动
                    break;
                }
            case EasyTouch.SwipeDirection.Left:
                {
                    this.cam.transform.Translate(Vector3.right, Space.Self);//自身坐标——左移动
                    break;
                }
            case EasyTouch.SwipeDirection.Right:
                {
                    this.cam.transform.Translate(-Vector3.right, Space.Self);//自身坐标-右下移动
                    break;
                }
            // The up and right vectors added together have length about 1.41, so this diagonal
            // step is longer than the straight ones. Swipe directions that have no case here leave
            // the camera where it is.
            case EasyTouch.SwipeDirection.DownLeft:
                {
                    Vector3 dist = cam.transform.up + cam.transform.right;
                    this.cam.transform.Translate(dist, Space.World);//世界坐标下左下移动
                    Debug.Log("downleft");
                    break;
                }
        }
    }

    private void On_Pinch(Gesture gesture)
    {
        // Scaling by frame time ties the change to frame length. For example, a deltaPinch of 20
        // in a 0.02 s frame adds 0.4 to the size, kept within camK's zoom limits.
        cam.orthographicSize = camK.ClampSize(cam.orthographicSize + gesture.deltaPinch * Time.deltaTime);//直接改变相机距离改变相机的缩放倍数
    }

    private void Update()
    {
        if (Input.touchCount == 1)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Moved)
            {
                Debug.Log("touch.deltaPosition  " + touch.deltaPosition);
            }
        }
    }

    void GetRightDir(Gesture gesture)
    {
        // The z term added is this component's own local z, so each call also shifts the camera
        // along z by that amount, while x and y move by raw screen pixels.
        cam.transform.localPosition += new Vector3(gesture.deltaPosition.x, gesture.deltaPosition.y, transform.localPosition.z);
    }


    void CreateRedBall(Vector3 pos, Color color)
    {
        // Creates a sphere primitive at pos and tints its renderer with the given color.
        GameObject ball = GameObject.CreatePrimitive(PrimitiveType.Sphere);
        ball.transform.position = pos;
        ball.transform.GetComponent<Renderer>().material.color = color;
    }

}
