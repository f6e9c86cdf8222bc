// Stand-in for Unity's UI package (UnityEngine.UI) and for TextMeshPro (TMPro): components that hold
// their values. There is no renderer; the host prints what they hold.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = string.Empty;
    }

    public class Image : Component
    {
        public Sprite sprite;
        public float fillAmount = 1f;

        /// <summary>Sprites here have no size, so there is nothing to resize.</summary>
        public void SetNativeSize()
        {
        }
    }

    public class ScrollRect : Component
    {
        public Vector2 normalizedPosition;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text = string.Empty;
    }
}
