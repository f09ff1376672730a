// Stands in for Unity's Screen (a 1080x1920 portrait screen), Camera and its projection (orthographic
// and perspective), Ray, Plane, RaycastHit, Physics (no physics engine: rays hit nothing) and
// RectTransformUtility.
using System;

namespace UnityEngine
{
    public sealed class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }

    public class Camera : Behaviour
    {
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;

        /// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (var go in StandIn.AllObjects)
                {
                    if (go == null || !go.activeInHierarchy || go.tag != "MainCamera") continue;
                    var c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        // Half width and half height of the view at depth z along the camera's forward axis.
        private Vector2 HalfExtents(float z)
        {
            float h = orthographic ? orthographicSize : z * MathF.Tan(fieldOfView * MathF.PI / 360f);
            return new Vector2(h * Screen.width / Screen.height, h);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var t = transform;
            var d = position - t.position;
            float z = Vector3.Dot(d, t.forward);
            var h = HalfExtents(z);
            return new Vector3(0.5f + Vector3.Dot(d, t.right) / (2f * h.x), 0.5f + Vector3.Dot(d, t.up) / (2f * h.y), z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var v = WorldToViewportPoint(position);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }

        private Vector3 ViewportToWorld(float x, float y, float z)
        {
            var t = transform;
            var h = HalfExtents(z);
            return t.position + t.right * ((x - 0.5f) * 2f * h.x) + t.up * ((y - 0.5f) * 2f * h.y) + t.forward * z;
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorld(position.x / Screen.width, position.y / Screen.height, position.z);
        }

        /// <summary>A ray from the near plane: along forward for an orthographic camera, from the eye
        /// through the point for a perspective one.</summary>
        public Ray ViewportPointToRay(Vector3 position)
        {
            var origin = ViewportToWorld(position.x, position.y, nearClipPlane);
            return new Ray(origin, orthographic ? transform.forward : origin - transform.position);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return ViewportPointToRay(new Vector3(position.x / Screen.width, position.y / Screen.height, 0f));
        }
    }

    public struct Ray
    {
        private Vector3 m_Origin, m_Direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            m_Origin = origin;
            m_Direction = direction.normalized;
        }

        public Vector3 origin => m_Origin;
        public Vector3 direction => m_Direction;
        public Vector3 GetPoint(float distance) { return m_Origin + m_Direction * distance; }
    }

    public struct Plane
    {
        private Vector3 m_Normal;
        private float m_Distance;

        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            m_Normal = inNormal.normalized;
            m_Distance = -Vector3.Dot(m_Normal, inPoint);
        }

        /// <summary>Distance along the ray to the plane; false when the ray is parallel or points away.</summary>
        public bool Raycast(Ray ray, out float enter)
        {
            float along = Vector3.Dot(ray.direction, m_Normal);
            float toPlane = -Vector3.Dot(ray.origin, m_Normal) - m_Distance;
            if (Math.Abs(along) < 1e-6f)
            {
                enter = 0f;
                return false;
            }
            enter = toPlane / along;
            return enter > 0f;
        }
    }

    public struct RaycastHit
    {
        public Collider collider => null;
    }

    public class Physics
    {
        /// <summary>There is no physics engine, so no ray hits anything.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            return false;
        }
    }

    public sealed class RectTransformUtility
    {
        /// <summary>Where the ray through the screen point meets the rectangle's plane, in its local
        /// coordinates. Without a camera (an overlay canvas) screen pixels are world units.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = new Vector2(0f, 0f);
            var ray = cam != null ? cam.ScreenPointToRay(screenPoint)
                : new Ray(new Vector3(screenPoint.x, screenPoint.y, -100f), new Vector3(0f, 0f, 1f));
            if (!new Plane(-rect.forward, rect.position).Raycast(ray, out float enter)) return false;
            localPoint = rect.InverseTransformPoint(ray.GetPoint(enter));
            return true;
        }
    }
}
