// Stands in for Unity's Gizmos (UnityEngine): editor-only drawing. Nothing is drawn; the colour is kept.
namespace UnityEngine
{
    public sealed class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
