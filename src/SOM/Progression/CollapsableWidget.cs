using System.Collections;
using UnityEngine;

namespace SOM.Progression
{
    /// <summary>
    /// A widget of the interface that grows and shrinks.
    /// </summary>
    public static class CollapsableWidget
    {
        /// <summary>
        /// Moves target from its size and local position to the given ones over duration seconds,
        /// along curve (from 0 at the start to 1 at the end; straight when there is none).
        /// </summary>
        public static IEnumerator AnimateRectTransformSizeAndPos(RectTransform target, Vector2 size, Vector2 localPosition, float duration, AnimationCurve curve)
        {
            Vector2 startSize = target.sizeDelta;
            Vector3 startPosition = target.localPosition;
            for (float t = 0f; t < duration; t += Time.deltaTime)
            {
                float progress = curve == null ? t / duration : curve.Evaluate(t / duration);
                target.sizeDelta = Vector2.Lerp(startSize, size, progress);
                target.localPosition = Vector3.Lerp(startPosition, localPosition, progress);
                yield return null;
            }
            target.sizeDelta = size;
            target.localPosition = localPosition;
        }
    }
}
