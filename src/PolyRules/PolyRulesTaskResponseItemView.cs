/*
 * A clickable answer slot that holds the shape to draw and re-raises Unity's pointer down and up
 * callbacks as plain PointerDown and PointerUp events. RequireComponent guarantees the
 * RectTransform that the rectTransform cast relies on.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace PolyRules {
    [RequireComponent(typeof(RectTransform))]
    public class PolyRulesTaskResponseItemView : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
        public Button button;
        public Shape shape;
        [Tooltip("Optional param: if you want to create a duplicate of the shape for visual purposes.")]
        public Shape altShape;
        public Transform altShapeContainer;

        public RectTransform rectTransform => (RectTransform) transform;

        public event Action PointerDown;
        public event Action PointerUp;

        public void OnPointerDown(PointerEventData eventData) {
            PointerDown?.Invoke();
        }

        public void OnPointerUp(PointerEventData eventData) {
            PointerUp?.Invoke();
        }
    }
}
