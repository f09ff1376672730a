/*
 * Pans a camera by mouse drag. While the left button is held, each frame in which the pointer
 * moved turns the screen drag since the press point into a world target against the drag.
 * LateUpdate then eases the transform toward that target. The press point, last pointer position,
 * target and canGo flag are shared between Update and LateUpdate. Update runs first, so a target
 * set there is followed in the same frame. Other helpers give pinch-zoom distance, a clamped pan
 * offset, a DOTween move to a point, clamping to camBound and spawning an object.
 */
using DG.Tweening;
using UnityEngine;
namespace Control
{
    public class TestCam3 : MonoBehaviour
    {
        public float dragSpeed = 30f;
        public float dirSpeed = 10f;
        /// <summary>
        /// Used both as the Lerp rate in LateUpdate and as the tween duration in seconds in
        /// MoveToTarget, so raising it through SetMoveSpeed speeds the easing but slows the tween.
        /// </summary>
        public float moveSpeed = 0.5f;//camera move speed
        public float moveSpeed2 = 0.5f;//camera move speed
        /// <summary>
        /// minZoom and maxZoom bound distance in ScaleCamera.
        /// </summary>
        public float minZoom = 10.0f;
        public float maxZoom = 30.0f;
        public float sensity = 10f; // zoom speed
        public float addSpeed = 4;//addspeed
        public float moveDisMax = 10;

        public GameObject sObj;
        public GameObject eObj;

        public BoundK camBound;
        Vector3 desPos = Vector3.zero;
        float gragSpeedZoom = 20;

        /// <summary>
        /// Added by GetDesPos; the drag methods declare a local of the same name, which hides this
        /// field inside them.
        /// </summary>
        Vector3 offset = new Vector3(-75.1f, 88, -48.51f);
        //zoom
        public float distance = 8f;
        public float scaleFactor = 2f;

        /// <summary>
        /// Target written by the drag methods and MoveCamEasy, followed by LateUpdate.
        /// </summary>
        Vector3 newPos;
        bool canGrag;

        public bool useMouse = true;
        Camera cam;
        Vector2 oldPosition1;//上一帧第一个触摸点的位置
        Vector2 oldPosition2;//上一帧第二个触摸点的位置
        /// <summary>
        /// Drag origin in screen pixels: set on press, moved to the pointer when LateUpdate reaches
        /// its target, and advanced by MoveCamera after each step.
        /// </summary>
        Vector2 startPos;//记录拖拽起始点
        Vector2 startPosNo;
        Vector2 lastPos;
        /// <summary>
        /// Starts at the camera's position and is changed only by MoveCamera, which accumulates and
        /// clamps pan into it without moving the transform.
        /// </summary>
        private Vector3 m_CameraOffset;
        //边界--

        public float xMin = -100f;
        public float xMax = 100;
        public float zMin = -100f;
        public float zMax = 100f;

        public bool lookObj = false;
        private bool m_IsSingleFinger;
        float DirMove = 0;

        bool canFuZhi;
        /// <summary>
        /// Cleared at the start of every MoveKDown call, so LateUpdate eases only in frames where
        /// the pointer moved more than 0.1 pixels, or after a MoveCamEasy call.
        /// </summary>
        bool canGo;
        private void Start()
        {
            cam = GetComponent<Camera>();
            m_CameraOffset = cam.transform.position;
        }
        void Update()
        {
            if (useMouse)//鼠标操作
            {
                // On press every drag reference is reset to the pointer, so the held check in this
                // same frame sees no movement and sets no target.
                if (Input.GetMouseButtonDown(0))
                {
                    startPos = Input.mousePosition;//这个位置会跟随移动不准确
                    startPosNo = startPos;
                    lastPos = startPos;
                    DirMove = 0;

                }
                if (Input.GetMouseButton(0))
                {
                    MoveKDown();//可用

                }
            }

        }

        /// <summary>
        /// Same drag-to-offset math as MoveKDown, measured from startPos, but the result goes to
        /// MoveCamEasy.
        /// </summary>
        void MoveKUp()
        {
            Vector2 endPosition = Input.mousePosition;
            if (Vector2.Distance(endPosition, startPos) > 0.1f)//起始和终止位置不一样代表发生了拖拽
            {
                Vector3 sceneCoordinate = cam.ScreenToWorldPoint(new Vector3(startPos.x, startPos.y, cam.nearClipPlane));
                Vector3 offset = cam.ScreenToWorldPoint(new Vector3(endPosition.x, endPosition.y, cam.nearClipPlane)) - sceneCoordinate;
                //x just move z
                float angleX = Vector3.Angle(offset, transform.right);
                float distX = offset.magnitude;
                DirMove = distX;

                float x0 = -distX * Mathf.Cos(angleX * Mathf.Deg2Rad);
                float y0 = +distX * Mathf.Sin(angleX * Mathf.Deg2Rad);

                if (Vector3.Angle(Vector3.Cross(transform.right, offset), transform.forward) < 90f)
                {
                    y0 = -y0;
                }

                MoveCamEasy(x0, y0);

                return;

            }
        }
        /// <summary>
        /// The world offset is always measured from startPos, not from the previous frame, and
        /// newPos is rebuilt from the current position each time.
        /// </summary>
        void MoveKDown()
        {
            canGo = false;
            Vector2 endPosition = Input.mousePosition;
            if (Vector2.Distance(endPosition, lastPos) > 0.1f)//起始和终止位置不一样代表发生了拖拽
            {
                lastPos = endPosition;
                canFuZhi = true;
            }
            else
            {
                canFuZhi = false;
            }
            if (canFuZhi)
            {
                // Both points use the near clip plane depth, so their difference reflects the
                // screen drag and not where the camera sits.
                Vector3 sceneCoordinate = cam.ScreenToWorldPoint(new Vector3(startPos.x, startPos.y, cam.nearClipPlane));
                Vector3 offset = cam.ScreenToWorldPoint(new Vector3(endPosition.x, endPosition.y, cam.nearClipPlane)) - sceneCoordinate;
                //x just move z
                float angleX = Vector3.Angle(offset, transform.right);
                float distX = offset.magnitude;

                // x0 is minus the offset's component along transform.right and y0 its
                // perpendicular length; an offset of 3 right and 4 up has length 5 and angle about
                // 53.13 degrees, giving x0 = -3 and y0 = 4.
                float x0 = -distX * Mathf.Cos(angleX * Mathf.Deg2Rad);
                float y0 = +distX * Mathf.Sin(angleX * Mathf.Deg2Rad);
                DirMove = distX;

                // The cross product points along forward when the offset leans toward up, which
                // flips y0; in the example y0 becomes -4, so newPos = position - 3 right - 4 up,
                // against the drag.
                if (Vector3.Angle(Vector3.Cross(transform.right, offset), transform.forward) < 90f)
                {
                    y0 = -y0;
                }


                if (canFuZhi)
                {
                    newPos = transform.position;
                    newPos += transform.right * x0;
                    newPos += transform.up * y0;
                    canGo = true;
                }

                return;

            }
        }
        /// <summary>
        /// canFuZhi is set once the pointer leaves the press point and cleared in any frame the
        /// pointer stays within 0.1 pixels of lastPos; when it holds, the offset goes to
        /// MoveCamEasy.
        /// </summary>
        void MoveK()
        {
            Vector2 endPosition = Input.mousePosition;
            if (Vector2.Distance(endPosition, startPos) > 0.1f)//起始和终止位置不一样代表发生了拖拽
            {
                canFuZhi = true;
            }
            if (Vector2.Distance(endPosition, lastPos) > 0.1f)
            {
                //启用移动
                lastPos = endPosition;
                Debug.Log("手指在移动");
            }
            else
            {
                //关闭移动
                canFuZhi = false;
            }

            if (canFuZhi)
            {
                Vector3 sceneCoordinate = cam.ScreenToWorldPoint(new Vector3(startPos.x, startPos.y, cam.nearClipPlane));
                Vector3 offset = cam.ScreenToWorldPoint(new Vector3(endPosition.x, endPosition.y, cam.nearClipPlane)) - sceneCoordinate;
                //x just move z
                float angleX = Vector3.Angle(offset, transform.right);
                float distX = offset.magnitude;
                DirMove = distX;

                float x0 = -distX * Mathf.Cos(angleX * Mathf.Deg2Rad);
                float y0 = +distX * Mathf.Sin(angleX * Mathf.Deg2Rad);

                if (Vector3.Angle(Vector3.Cross(transform.right, offset), transform.forward) < 90f)
                {
                    y0 = -y0;
                }

                MoveCamEasy(x0, y0);

            }
        }
        /// <summary>
        /// Reads touches 0 and 1, so two touches must be active; the old positions come from the
        /// previous call, so it must run every frame of the pinch.
        /// </summary>
        void ScaleCamera()
        {
            //zoom
            Vector2 newPosition1 = Input.GetTouch(0).position;//第一个触摸点的位置
            Vector2 newPosition2 = Input.GetTouch(1).position;//第二个触摸点的位置
                                                             //求出前后两帧间两点的距离
            float newDistance = Vector3.Distance(newPosition1, newPosition2);
            float oldDistance = Vector3.Distance(oldPosition1, oldPosition2);
            // Spreading fingers shrinks distance: newDistance = 220, oldDistance = 200, scaleFactor 2
            // and deltaTime 0.02 take 0.8 off before clamping.
            distance -= ((newDistance - oldDistance) * scaleFactor * Time.deltaTime);
            //限制范围
            distance = Mathf.Clamp(distance, minZoom, maxZoom);
            //根据前后两防的位置差来实现缩放
            oldPosition1 = newPosition1;
            oldPosition2 = newPosition2;
        }

        /// <summary>
        /// Keeps only the x and z of the world step from startPos to scenePos, scales it by the
        /// camera's height, adds it to m_CameraOffset and clamps to xMin..xMax and zMin..zMax;
        /// moving startPos afterwards makes each call measure only the movement since the last.
        /// </summary>
        void MoveCamera(Vector3 scenePos)
        {
            /*
             *screenToWorldPoint为屏幕坐标转化为世界坐标
             */
            Vector3 srcScenePos = cam.ScreenToWorldPoint(new Vector3(startPos.x, startPos.y, -1));

            Vector3 destScenePos = cam.ScreenToWorldPoint(new Vector3(scenePos.x, scenePos.y, -1));
            Vector3 sceneMoveOffsetPos = destScenePos - srcScenePos;//计算出世界坐标的偏差

            //transform.position.y为相机y轴的移动位置
            m_CameraOffset += new Vector3(sceneMoveOffsetPos.x, 0, sceneMoveOffsetPos.z) * transform.position.y;



            //限制xyz的范围 把值变为自定义的预设
            m_CameraOffset = new Vector3(Mathf.Clamp(m_CameraOffset.x, xMin, xMax), m_CameraOffset.y, Mathf.Clamp(m_CameraOffset.z, zMin, zMax));

            Debug.Log("上次触摸的位置 ：" + srcScenePos);
            Debug.Log("当前触摸的位置 ：" + destScenePos);
            startPos = scenePos;
        }
        /// <summary>
        /// Builds the same right/up target as MoveKDown from an offset already split into x and y.
        /// </summary>
        public void MoveCamEasy(float x, float y)
        {
            Debug.Log("在赋值");
            newPos = transform.position;
            newPos += transform.right * x;
            newPos += transform.up * y;
            canGo = true;

        }
        private void LateUpdate()
        {
            if (canGo)//是否启用移动判定
            {
                //判定 如果位置不一样才进行移动
                if (Vector3.Distance(transform.position, newPos) > 0.1f)
                {
                    // Lerp covers a fixed fraction of the remaining distance per frame: at 60 fps
                    // with moveSpeed 0.5 that is about 0.83 percent.
                    transform.position = Vector3.Lerp(transform.position, newPos, Time.deltaTime * moveSpeed);
                }
                else
                {
                    //setc初始触碰位置
                    Debug.Log("到位置");
                    // Within 0.1 units the move ends and the drag origin is re-based to the
                    // pointer, so further dragging is measured from here.
                    canGo = false;
                    startPos = Input.mousePosition;
                }


            }

        }

        public void MoveCamEasy(Vector3 pos)
        {
            newPos = pos;
            canGrag = true;
            MoveToTarget(newPos);
        }

        /// <summary>
        /// Clamps each axis of the caller's vector in place to camBound's limits.
        /// </summary>
        void ClampPos(ref Vector3 newPos)
        {
            newPos.x = Mathf.Clamp(newPos.x, camBound.minX, camBound.maxX);
            newPos.y = Mathf.Clamp(newPos.y, camBound.minY, camBound.maxY);
            newPos.z = Mathf.Clamp(newPos.z, camBound.minZ, camBound.maxZ);
        }
        //偏移位置获得
        Vector3 GetDesPos(Vector3 pos)
        {
            return pos + offset;
        }
        //scroll speed
        public void SetMoveSpeed(float speed)
        {
            moveSpeed = speed;
        }
        public void MoveToTarget(Vector3 destination)
        {
            // DOLocalMove sets localPosition, which matches world position only when the camera
            // has no parent; OutQuint covers most of the path early.
            transform.DOLocalMove(destination, moveSpeed).SetEase(Ease.OutQuint).OnComplete(TestPos);
        }

        public void CreateObj(GameObject obj ,Vector3 pos)
        {
            // Spawns with identity rotation and no parent.
            Instantiate(obj,pos, Quaternion.identity);
        }
        private void TestPos()
        {
        }
    }
}
