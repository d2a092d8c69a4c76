// Stand-in for Unity's built-in components: each holds what the scripts set on it, with no
// drawing, sound, video or physics behind it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public int sortingOrder;
    }

    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public string state { get; private set; }

        public void Play(string stateName) => state = stateName;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop in this stub; in Unity it turns false once the clip
        /// ends, and Play without a clip plays nothing.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Camera : Behaviour { }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1f;
        public Vector2 position;

        /// <summary>
        /// Moves the body at once and leaves the Transform as it is; Unity moves the body in the
        /// next physics step and then updates the Transform.
        /// </summary>
        public void MovePosition(Vector2 target) => position = target;
    }

    public class Joint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
    }

    public class AnchoredJoint2D : Joint2D
    {
        public Vector2 anchor;
        public Vector2 connectedAnchor;
        public bool autoConfigureConnectedAnchor = true;
    }

    public class SpringJoint2D : AnchoredJoint2D { }

    public class DistanceJoint2D : AnchoredJoint2D { }

    public class FixedJoint2D : AnchoredJoint2D { }

    public class Collider2D : Behaviour { }

    public class PolygonCollider2D : Collider2D { }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToList()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    /// <summary>Preferred size from the text: half the font size a character, the font size a line.</summary>
    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;

        public float preferredWidth => text.Split('\n').Max(l => l.Length) * fontSize / 2f;
        public float preferredHeight => text.Split('\n').Length * fontSize;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Selectable : Behaviour, IPointerEnterHandler, IPointerExitHandler
    {
        public bool isPointerInside { get; private set; }

        public void OnPointerEnter(PointerEventData eventData) => isPointerInside = true;
        public void OnPointerExit(PointerEventData eventData) => isPointerInside = false;
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class GridLayoutGroup : Behaviour
    {
        public Vector2 cellSize;
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface ISelectHandler
    {
        void OnSelect(BaseEventData eventData);
    }

    public interface IDeselectHandler
    {
        void OnDeselect(BaseEventData eventData);
    }

    /// <summary>Keeps the selected object; a change sends OnDeselect to the old one and OnSelect to the new.</summary>
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;
        public GameObject currentSelectedGameObject { get; private set; }
        public bool alreadySelecting { get; private set; }

        private void OnEnable() => current = this;

        public void SetSelectedGameObject(GameObject selected)
        {
            // A nested call made while selecting returns silently here; Unity logs an error for it
            // before returning.
            if (alreadySelecting || selected == currentSelectedGameObject) return;
            alreadySelecting = true;
            BaseEventData data = new BaseEventData(this);
            if (currentSelectedGameObject)
            {
                foreach (IDeselectHandler handler in currentSelectedGameObject.components.OfType<IDeselectHandler>()) handler.OnDeselect(data);
            }
            currentSelectedGameObject = selected;
            if (selected)
            {
                foreach (ISelectHandler handler in selected.components.OfType<ISelectHandler>()) handler.OnSelect(data);
            }
            alreadySelecting = false;
        }
    }
}
