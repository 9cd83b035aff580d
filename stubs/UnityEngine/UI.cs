// Stand-in for Unity's UI and event system (UnityEngine.UI.dll), written for this project: the components
// keep their state (text, colour, alpha, selection, interactable) and nothing is drawn.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    /// <summary>Holds a UI element's alpha.</summary>
    public class CanvasRenderer : Component
    {
        float _alpha = 1f;

        public void SetAlpha(float alpha) { _alpha = alpha; }

        public float GetAlpha() { return _alpha; }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }

    public class PointerEventData
    {
        public Vector2 position;

        public PointerEventData(EventSystem eventSystem) { }
    }

    public interface IEventSystemHandler { }

    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }

    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }

    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }

    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }

    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; private set; }

        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }

        void OnEnable()
        {
            if (current == null) current = this;
        }

        void OnDisable()
        {
            if (current == this) current = null;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;

        public CanvasRenderer canvasRenderer
        {
            get { return GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>(); }
        }

        /// <summary>Tweens the alpha over simulated time; the tween goes on if the caller is gone.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            // ignoreTimeScale is ignored in this stub; in Unity it makes the fade run on unscaled
            // time.
            Engine.CrossFade(canvasRenderer, alpha, duration);
        }
    }

    public class Image : Graphic { }

    public class Text : Graphic
    {
        public string text = string.Empty;
        public Font font;
        public int fontSize = 14;
        public float lineSpacing = 1f;
        public bool supportRichText = true;
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
    }

    /// <summary>
    /// Nothing here calls onClick on a click; Unity's Button invokes it on pointer click or submit
    /// when interactable.
    /// </summary>
    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class ScrollRect : UIBehaviour
    {
        public float verticalNormalizedPosition;
    }

    public class LayoutElement : UIBehaviour { }
}
