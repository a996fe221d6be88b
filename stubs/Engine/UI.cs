// Stand-in for Unity's UI and event system (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events):
// graphics keep their values; the stand-in player's pointer commands reach Button, Toggle, Slider, the
// IPointer*/IDrag*/IDrop handlers and EventTrigger entries through ExecuteEvents. Not Unity itself.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public abstract class UnityEventBase
    {
        protected readonly List<Delegate> calls = new List<Delegate>();
        protected void Each<T>(Action<T> call) where T : Delegate { foreach (var d in calls.ToList()) call((T)d); }
    }
    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveListener(UnityAction call) => calls.Remove(call);
        public void Invoke() => Each<UnityAction>(a => a());
    }
    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void RemoveListener(UnityAction<T0> call) => calls.Remove(call);
        public void Invoke(T0 arg0) => Each<UnityAction<T0>>(a => a(arg0));
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }
    public enum InputButton { Left, Right, Middle }
    public class PointerEventData : BaseEventData
    {
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public Vector2 delta { get; set; }
        public InputButton button { get; set; }
        public GameObject pointerPress { get; set; }
    }
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }

    public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick, Drag, Drop, BeginDrag, EndDrag }

    public class EventTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler, IPointerEnterHandler,
        IPointerExitHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IDropHandler
    {
        [Serializable] public class TriggerEvent : Events.UnityEvent<BaseEventData> { }
        [Serializable] public class Entry { public EventTriggerType eventID; public TriggerEvent callback = new TriggerEvent(); }
        public List<Entry> triggers = new List<Entry>();
        /// <summary>Stand-in shortcut for what the inspector held: an entry of this type calling this action.</summary>
        public void Add(EventTriggerType type, Events.UnityAction<BaseEventData> action)
        {
            var e = new Entry { eventID = type };
            e.callback.AddListener(action);
            triggers.Add(e);
        }
        void Run(EventTriggerType t, BaseEventData d) { foreach (var e in triggers.ToList()) if (e.eventID == t) e.callback.Invoke(d); }
        public void OnPointerDown(PointerEventData d) => Run(EventTriggerType.PointerDown, d);
        public void OnPointerUp(PointerEventData d) => Run(EventTriggerType.PointerUp, d);
        public void OnPointerClick(PointerEventData d) => Run(EventTriggerType.PointerClick, d);
        public void OnPointerEnter(PointerEventData d) => Run(EventTriggerType.PointerEnter, d);
        public void OnPointerExit(PointerEventData d) => Run(EventTriggerType.PointerExit, d);
        public void OnBeginDrag(PointerEventData d) => Run(EventTriggerType.BeginDrag, d);
        public void OnDrag(PointerEventData d) => Run(EventTriggerType.Drag, d);
        public void OnEndDrag(PointerEventData d) => Run(EventTriggerType.EndDrag, d);
        public void OnDrop(PointerEventData d) => Run(EventTriggerType.Drop, d);
    }

    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }
    }

    /// <summary>Sends an event to the first object up the hierarchy that handles it, as Unity's ExecuteEvents does.</summary>
    public static class ExecuteEvents
    {
        public static GameObject ExecuteHierarchy<T>(GameObject target, PointerEventData data, Action<T, PointerEventData> call) where T : IEventSystemHandler
        {
            for (var t = target?.transform; t != null; t = t.parent)
            {
                var handlers = t.gameObject.GetComponents<T>().Where(h => !(h is Behaviour b) || b.isActiveAndEnabled).ToList();
                if (handlers.Count == 0) continue;
                foreach (var h in handlers) call(h, data);
                return t.gameObject;
            }
            return null;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public Material material { get; set; }
    }
    public class MaskableGraphic : Graphic { }
    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
        public Type type { get; set; }
    }
    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
        public Rect uvRect { get; set; } = new Rect(0, 0, 1, 1);
    }
    public class Text : MaskableGraphic { public string text { get; set; } = ""; }

    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
        public Graphic targetGraphic { get; set; }
        /// <summary>
        /// Unity's getter returns only targetGraphic as an Image; this one falls back to an Image
        /// on the same object.
        /// </summary>
        public Image image { get => targetGraphic as Image ?? GetComponent<Image>(); set => targetGraphic = value; }
        public bool IsInteractable() => interactable && CanvasGroupsAllow();
        bool CanvasGroupsAllow()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var g = t.GetComponent<CanvasGroup>();
                // Every enabled group up to the root counts here, while Unity stops climbing at a
                // CanvasGroup that ignores parent groups.
                if (g != null && g.enabled && !g.interactable) return false;
            }
            return true;
        }
    }
    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        /// <summary>
        /// Any pointer button clicks the button here, while Unity's Button reacts only to the left
        /// button.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData) { if (IsInteractable()) onClick.Invoke(); }
    }
    public class ToggleGroup : MonoBehaviour { public bool allowSwitchOff { get; set; } }
    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable] public class ToggleEvent : Events.UnityEvent<bool> { }
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        public Graphic graphic { get; set; }
        /// <summary>
        /// The group is only stored: turning this toggle on does not turn the others off, and
        /// turning it off is not blocked, as Unity's ToggleGroup would do.
        /// </summary>
        public ToggleGroup group { get; set; }
        bool on = true;
        public bool isOn { get => on; set { if (on == value) return; on = value; if (graphic != null) graphic.enabled = on; onValueChanged.Invoke(on); } }
        /// <summary>
        /// The graphic is not updated here, while Unity's SetIsOnWithoutNotify updates the check
        /// mark and only skips the event.
        /// </summary>
        public void SetIsOnWithoutNotify(bool value) => on = value;
        public void OnPointerClick(PointerEventData eventData) { if (IsInteractable()) isOn = !isOn; }
    }
    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : Events.UnityEvent<float> { }
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1f;
        public bool wholeNumbers { get; set; }
        float v;
        public float value
        {
            get => v;
            set { var n = Mathf.Clamp(wholeNumbers ? Mathf.Round(value) : value, minValue, maxValue); if (n == v) return; v = n; onValueChanged.Invoke(v); }
        }
        /// <summary>
        /// The value is stored without clamping or rounding, while Unity's SetValueWithoutNotify
        /// clamps it to the range and rounds it for whole numbers.
        /// </summary>
        public void SetValueWithoutNotify(float value) => v = value;
    }
}
