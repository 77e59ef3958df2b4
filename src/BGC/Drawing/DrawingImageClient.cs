using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BGC.Drawing
{
    /// <summary>
    /// An image that takes freehand strokes. A pointer drag on it, while it is the active image,
    /// becomes pixel coordinates of its texture (one pixel a unit of its rect): the first point
    /// goes to OnDragBegin, which may refuse the stroke, the next to OnDragPoint and the last to
    /// OnDragEnd. An accepted stroke is drawn in black at the draw radius.
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class DrawingImageClient : UnityEngine.MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        private static DrawingImageClient activeImage;

        private Texture2D texture;
        private float drawRadius = 1f;
        private Vector2Int? lastPoint;

        public Func<int, int, bool> OnDragBegin { get; set; }
        public Action<int, int> OnDragPoint { get; set; }
        public Action<int, int> OnDragEnd { get; set; }

        private void Awake()
        {
            Rect rect = ((RectTransform)transform).rect;
            texture = new Texture2D((int)rect.width, (int)rect.height) { name = name };
            GetComponent<Image>().sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
        }

        /// <summary>Makes this the image that takes strokes.</summary>
        public void SetAsActiveImage() => activeImage = this;

        public void SetDrawRadius(SizeUnit unit, float size)
        {
            switch (unit)
            {
                case SizeUnit.Inches: drawRadius = size * Screen.dpi; break;
                case SizeUnit.Centimeters: drawRadius = size * Screen.dpi / 2.54f; break;
                default: drawRadius = size; break;
            }
        }

        public void ClearImage() => texture.SetPixels(new Color[texture.width * texture.height]);

        /// <summary>
        /// Paints a path, its points and the lines that join them, at the draw radius, in the
        /// colour given.
        /// </summary>
        public void DrawPath(IReadOnlyList<Vector2Int> path, Color color)
        {
            int r = Mathf.CeilToInt(drawRadius - 1f);
            for (int i = 0; i < path.Count; i++)
            {
                foreach (Vector2Int p in Line(i == 0 ? path[0] : path[i - 1], path[i]))
                {
                    for (int x = Math.Max(0, p.x - r); x <= Math.Min(texture.width - 1, p.x + r); x++)
                    {
                        for (int y = Math.Max(0, p.y - r); y <= Math.Min(texture.height - 1, p.y + r); y++)
                        {
                            if ((x - p.x) * (x - p.x) + (y - p.y) * (y - p.y) <= r * r)
                            {
                                texture.SetPixel(x, y, color);
                            }
                        }
                    }
                }
            }
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            Vector2Int p = ToPixel(eventData);
            lastPoint = activeImage == this && (OnDragBegin?.Invoke(p.x, p.y) ?? true) ? p : (Vector2Int?)null;
            if (lastPoint != null)
            {
                DrawPath(new[] { p }, Color.black);
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (lastPoint == null)
            {
                return;
            }
            Vector2Int p = ToPixel(eventData);
            DrawPath(new[] { lastPoint.Value, p }, Color.black);
            lastPoint = p;
            OnDragPoint?.Invoke(p.x, p.y);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (lastPoint == null)
            {
                return;
            }
            Vector2Int p = ToPixel(eventData);
            DrawPath(new[] { lastPoint.Value, p }, Color.black);
            lastPoint = null;
            OnDragEnd?.Invoke(p.x, p.y);
        }

        private Vector2Int ToPixel(PointerEventData eventData)
        {
            RectTransform rectTransform = (RectTransform)transform;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, eventData.position, null, out Vector2 local);
            Vector2 pixel = local - rectTransform.rect.min;
            return new Vector2Int(Mathf.Clamp((int)pixel.x, 0, texture.width - 1), Mathf.Clamp((int)pixel.y, 0, texture.height - 1));
        }

        /// <summary>The pixels from one point to the next, both included.</summary>
        private static IEnumerable<Vector2Int> Line(Vector2Int from, Vector2Int to)
        {
            int steps = Math.Max(1, Math.Max(Math.Abs(to.x - from.x), Math.Abs(to.y - from.y)));
            for (int i = 0; i <= steps; i++)
            {
                yield return new Vector2Int(from.x + (to.x - from.x) * i / steps, from.y + (to.y - from.y) * i / steps);
            }
        }
    }
}
