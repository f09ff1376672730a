// Stands in for Lean Touch's LeanPinchCamera (Lean.Touch): each frame it scales Zoom by the pinch of the
// current touches (spread before / spread now), clamps it and gives it to the camera as orthographic
// size or field of view.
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
}
