// Stands in for UnityEngine.EventSystems: EventSystem.current (made on demand), the pointer handler
// interfaces and their event data. Nothing is drawn, so no pointer is ever over a UI object.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
    }

    public abstract class BaseRaycaster : UIBehaviour
    {
    }

    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
    }

    public interface IEventSystemHandler
    {
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public class EventSystem : UIBehaviour
    {
        private static EventSystem s_current;

        static EventSystem() { StandIn.Resetting += () => s_current = null; }

        public int pixelDragThreshold { get; set; } = 10;

        public static EventSystem current
        {
            get
            {
                if (s_current == null)
                {
                    s_current = FindObjectOfType<EventSystem>();
                    if (s_current == null) s_current = new GameObject("EventSystem").AddComponent<EventSystem>();
                }
                return s_current;
            }
        }

        public bool IsPointerOverGameObject(int pointerId) { return false; }
    }
}
