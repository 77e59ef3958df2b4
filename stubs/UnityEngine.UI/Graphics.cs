// Stand-in for Unity's UnityEngine.UI graphics: Graphic, Image and Text. Nothing is rendered; each
// keeps what it would show (colour, sprite, text and its size), so a run can print the screen.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;

        public Material material { get; set; }
    }

    public class Image : Graphic
    {
        /// <summary>Only the type of fields here; no caller names a member.</summary>
        public enum Type { }

        public Sprite sprite { get; set; }

        public bool preserveAspect { get; set; }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";

        public int fontSize { get; set; } = 14;
    }
}
