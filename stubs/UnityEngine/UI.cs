// Stand-in for Unity's UI components: plain state, nothing drawn.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = string.Empty;
    }

    public class Image : Graphic
    {
        public float fillAmount { get; set; } = 1f;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }
}
