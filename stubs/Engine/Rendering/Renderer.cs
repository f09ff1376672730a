// Stands in for Unity's Renderer, MeshRenderer, SkinnedMeshRenderer and LineRenderer (UnityEngine).
// Nothing is drawn; they keep their materials and positions.
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material _material, _shared;

        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get => _shared; set { _shared = value; _material = null; } }

        // As in Unity, reading material gives this renderer its own copy of the shared material
        // (a clone of the renderer makes its own copy again).
        public Material material
        {
            get
            {
                if (_material == null || _material.owner != this)
                {
                    _material = _shared != null ? new Material(_shared) : new Material((Shader)null) { name = "Default-Material" };
                    _material.name += " (Instance)";
                    _material.owner = this;
                    _shared = _material;
                }
                return _material;
            }
            set { _material = _shared = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[0];

        public int positionCount
        {
            get => positions.Length;
            set { var p = new Vector3[Mathf.Max(0, value)]; System.Array.Copy(positions, p, Mathf.Min(p.Length, positions.Length)); positions = p; }
        }
        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= positions.Length) Debug.LogError("LineRenderer.SetPosition index out of bounds!");
            else positions[index] = position;
        }
        public Vector3 GetPosition(int index) => positions[index];
    }
}
