// Stands in for Unity's engine core: Canvas (the root of UI objects; the UI part adds its camera member).
namespace UnityEngine
{
    public partial class Canvas : Behaviour { }
}
