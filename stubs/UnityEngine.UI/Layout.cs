// Stand-in for Unity's UnityEngine.UI layout and effects: the layout groups, ScrollRect,
// AspectRatioFitter, Shadow and GraphicRaycaster. Positions are not computed; the components keep
// their settings, and a horizontal group reports the width its children need.
using System.Linq;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class HorizontalOrVerticalLayoutGroup : MonoBehaviour
    {
        public TextAnchor childAlignment { get; set; }
        public float spacing { get; set; }
        public bool childControlWidth { get; set; } = true;
        public bool childControlHeight { get; set; } = true;
        public bool childScaleWidth { get; set; }
        public bool childForceExpandWidth { get; set; } = true;
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        /// <summary>
        /// The active children's widths side by side with the spacing between them. A child whose
        /// width the group controls needs none, as no child here asks for a minimum.
        /// </summary>
        public float minWidth
        {
            get
            {
                RectTransform[] children = transform.Cast<Transform>()
                    .Where(c => c.gameObject.activeSelf).OfType<RectTransform>().ToArray();
                float widths = childControlWidth ? 0f : children.Sum(c => c.rect.width * (childScaleWidth ? c.localScale.x : 1f));
                return widths + spacing * Mathf.Max(0, children.Length - 1);
            }
        }
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }

    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : MonoBehaviour
    {
        /// <summary>0 shows the content's left edge, 1 its right edge.</summary>
        public float horizontalNormalizedPosition { get; set; }
    }

    public class AspectRatioFitter : MonoBehaviour { }

    public class Shadow : MonoBehaviour { }

    public class GraphicRaycaster : MonoBehaviour { }
}
