// Stand-in for Unity's UI and event system, part of the engine that is the host and is not rebuilt.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color;
        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Text : Graphic
    {
        public string text;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    /// <summary>Setting a normalized position moves the content across the part that does not fit
    /// in this view; vertical 1 is the top.</summary>
    public class ScrollRect : Behaviour
    {
        public RectTransform content;
        public bool horizontal;
        public bool vertical;
        float horizontalPosition;
        float verticalPosition;

        RectTransform view => (RectTransform)transform;

        public float horizontalNormalizedPosition
        {
            get { return horizontalPosition; }
            set
            {
                horizontalPosition = value;
                content.anchoredPosition = new Vector2(-value * (content.sizeDelta.x - view.sizeDelta.x), content.anchoredPosition.y);
            }
        }

        public float verticalNormalizedPosition
        {
            get { return verticalPosition; }
            set
            {
                verticalPosition = value;
                content.anchoredPosition = new Vector2(content.anchoredPosition.x, (1 - value) * (content.sizeDelta.y - view.sizeDelta.y));
            }
        }
    }

    public class Slider : Behaviour
    {
        public float normalizedValue;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        public EventSystem()
        {
            current = this;
        }

        public static EventSystem current { get; internal set; }
        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected)
        {
            currentSelectedGameObject = selected;
        }
    }
}
