/*
 * A timeline marker with a text label and a box whose width shows a span's length; Awake starts
 * the box at zero width.
 */
using UnityEngine;
using TMPro;

namespace SOM.Game
{
    public class TimelineMarker : MonoBehaviour
    {
        [SerializeField] private TMP_Text label;
        [SerializeField] private RectTransform span;

        public string Text { get => label.text; set => label.text = value; }
        public string ButtonId { get; set; }
        public float StartTime { get; set; }
        public bool IsSpan { get; set; }

        private void Awake()
        {
            SetSpanLength(0);
        }

        public void SetSpanLength(float length)
        {
            span.sizeDelta = new Vector2(length, span.sizeDelta.y);
        }

        public Vector3 GetSpanEndPos()
        {
            // Adds the box width along the marker's local right to its position, giving the box's
            // end in world space.
            return transform.position + transform.TransformVector(Vector3.right * span.sizeDelta.x);
        }
    }
}
