// Stands in for Lean Touch's LeanPinchCamera and LeanDragCamera (Lean.Touch). LeanPinchCamera: each frame
// it scales Zoom by the pinch of the current touches (spread before / spread now), clamps it and gives it
// to the camera as orthographic size or field of view. LeanDragCamera: one moving finger moves the camera
// over the ground plane y = 0 so that the ground point under the finger stays under it.
using UnityEngine;

namespace Lean.Touch
{
    public class LeanPinchCamera : MonoBehaviour
    {
        public float Zoom = 50f;
        public float ClampMin = 10f;
        public float ClampMax = 60f;

        private void LateUpdate()
        {
            var cam = GetComponent<Camera>();
            if (cam == null) cam = Camera.main;
            if (cam == null) return;
            if (Input.touchCount >= 2)
            {
                UnityEngine.Touch a = Input.GetTouch(0), b = Input.GetTouch(1);
                float before = Vector2.Distance(a.position - a.deltaPosition, b.position - b.deltaPosition);
                float now = Vector2.Distance(a.position, b.position);
                if (before > 0f && now > 0f) Zoom *= before / now;
            }
            Zoom = Mathf.Clamp(Zoom, ClampMin, ClampMax);
            if (cam.orthographic) cam.orthographicSize = Zoom;
            else cam.fieldOfView = Zoom;
        }
    }

    public class LeanDragCamera : MonoBehaviour
    {
        // Default order: it moves the camera before CameraCtrlt's LateUpdate (order 6) clamps it.
        private void LateUpdate()
        {
            var cam = GetComponent<Camera>();
            if (cam == null || Input.touchCount != 1) return;
            var t = Input.GetTouch(0);
            if (t.deltaPosition == Vector2.zero) return;
            var ground = new Plane(Vector3.up, Vector3.zero);
            Ray before = cam.ScreenPointToRay(t.position - t.deltaPosition), now = cam.ScreenPointToRay(t.position);
            if (ground.Raycast(before, out float b) && ground.Raycast(now, out float n))
                transform.position += before.GetPoint(b) - now.GetPoint(n);
        }
    }
}
