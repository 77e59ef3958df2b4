// Stand-in for Unity's UnityEngine.EventSystems: the current EventSystem, input modules and the
// pointer handler interfaces. Nothing raycasts here: the start's input script calls a handler
// (for a click, IPointerClickHandler.OnPointerClick; for a drag, the drag handlers at each
// point) on the object it names.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        private static readonly List<EventSystem> _systems = new List<EventSystem>();

        /// <summary>The first enabled EventSystem, or null when none is.</summary>
        public static EventSystem current => _systems.Count > 0 ? _systems[0] : null;

        protected virtual void OnEnable() => _systems.Add(this);

        protected virtual void OnDisable() => _systems.Remove(this);
    }

    public abstract class BaseInputModule : MonoBehaviour { }

    public class PointerEventData
    {
        public Vector2 position { get; set; }
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}
