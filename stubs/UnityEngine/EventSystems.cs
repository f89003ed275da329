// Stand-in for the Unity engine: UnityEngine.EventSystems (pointer handlers, PointerEventData, EventSystem raycasts hitting the host's click target).
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }

    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }

    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }

        public Vector2 position { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }

    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }

    public class EventSystem : UIBehaviour
    {
        private static EventSystem _current;

        public static EventSystem current
        {
            get { return _current ?? (_current = new EventSystem()); }
            set { _current = value; }
        }

        public bool IsPointerOverGameObject()
        {
            // Reports only whether Host's last click target is active, not what lies under the
            // pointer as it does in Unity.
            return Host.clickTarget != null && Host.clickTarget.activeInHierarchy;
        }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            // Ignores the pointer position.
            if (IsPointerOverGameObject()) raycastResults.Add(new RaycastResult { gameObject = Host.clickTarget });
        }
    }
}
