// Stand-in for Unity UI (Text, Image, Button, Slider) and UnityEngine.Events (UnityEvent,
// UnityAction): state only, nothing is drawn.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>
    /// Holds UI and event state only: listeners run in order on Invoke, and nothing is drawn or
    /// clicked.
    /// </summary>
    public class RectTransform
    {
        public Vector2 sizeDelta;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> Listeners = new List<UnityAction>();

        public void AddListener(UnityAction _Action) { Listeners.Add(_Action); }
        public void RemoveAllListeners() { Listeners.Clear(); }

        public void Invoke()
        {
            foreach (UnityAction _Action in Listeners.ToList()) _Action?.Invoke();
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public RectTransform rectTransform { get; } = new RectTransform();

        public void SetNativeSize()
        {
            if (sprite != null) rectTransform.sizeDelta = new Vector2(sprite.texture.width, sprite.texture.height);
        }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();

        public Image image
        {
            get { return GetComponent<Image>(); }
        }
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}
