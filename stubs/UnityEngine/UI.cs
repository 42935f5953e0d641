// Stand-in for Unity's UI and event system: Text, Image, Button (a host can hold it pressed),
// Slider and RectTransform, and the pointer-down handler interface.
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class RectTransform : Transform { }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite;
        public Type type;
        [SerializeField] float fill = 1;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Selectable : MonoBehaviour
    {
        /// <summary>Host input: the button is held down while this is true.</summary>
        public bool held;
        public bool interactable = true;
        public Image image => GetComponent<Image>();
        protected bool IsPressed() => held && interactable && isActiveAndEnabled;
    }

    public class Button : Selectable { }

    public class Slider : Selectable
    {
        public float minValue = 0, maxValue = 1;
        [SerializeField] float current;
        public float value { get => current; set => current = Mathf.Clamp(value, minValue, maxValue); }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}
