// Stand-in for Unity's UI module (UnityEngine.UI) and UnityEngine.Events. Nothing is drawn;
// the host reads the values and taps a Button through onClick.Invoke().
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>
    /// Keeps each UI value in a plain field that nothing draws. UnityEvent holds only listeners
    /// added by AddListener; unlike Unity's, it has no editor-set persistent calls for Invoke to
    /// run.
    /// </summary>
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void RemoveListener(UnityAction call) { listeners.Remove(call); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Text : MonoBehaviour
    {
        [SerializeField] private string m_Text = string.Empty;

        public string text { get { return m_Text; } set { m_Text = value; } }
    }

    [RequireComponent(typeof(RectTransform))]
    public class Image : MonoBehaviour
    {
        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private float m_FillAmount = 1f;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }

        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = value; } }
    }

    [RequireComponent(typeof(RectTransform))]
    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent
        {
        }

        // Listeners added at run time are not copied by Instantiate, as in the engine.
        private readonly ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return m_OnClick; } }
    }

    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : MonoBehaviour
    {
        [SerializeField] private Vector2 m_NormalizedPosition;

        public Vector2 normalizedPosition { get { return m_NormalizedPosition; } set { m_NormalizedPosition = value; } }
    }
}
