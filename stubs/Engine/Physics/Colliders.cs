// Stands in for Unity's Collider, BoxCollider, MeshCollider and Rigidbody (UnityEngine). There is no
// physics engine: colliders give their world bounds, a rigidbody keeps its velocity.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        // World-space box around the collider; empty while it is disabled or inactive, as in Unity.
        public Bounds bounds
        {
            get
            {
                if (!enabled || !gameObject.activeInHierarchy) return new Bounds(Vector3.zero, Vector3.zero);
                var (c, s) = LocalBox();
                var h = s * 0.5f;
                Vector3 min = Vector3.zero, max = Vector3.zero;
                for (int i = 0; i < 8; i++)
                {
                    var p = transform.TransformPoint(c + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
                    min = i == 0 ? p : new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), Mathf.Min(min.z, p.z));
                    max = i == 0 ? p : new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), Mathf.Max(max.z, p.z));
                }
                return new Bounds((min + max) * 0.5f, max - min);
            }
        }

        internal virtual (Vector3 center, Vector3 size) LocalBox() => (Vector3.zero, Vector3.zero);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override (Vector3 center, Vector3 size) LocalBox() => (center, size);
    }

    // Without mesh data its box is a point at the object's origin.
    public class MeshCollider : Collider
    {
    }

    public class Rigidbody : Component
    {
        public float mass { get; set; } = 1;
        public Vector3 velocity { get; set; }

        // A continuous force acts for one physics step (Unity's default 0.02 s).
        public void AddForce(Vector3 force) => velocity += force * (0.02f / mass);
    }
}
