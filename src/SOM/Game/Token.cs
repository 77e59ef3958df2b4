/*
 * A feedback token split into two halves that can be animated separately to points on the
 * timeline, faded as a whole, and registered with the tutorial under per-token names.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SOM.Progression;
using UnityEngine.UI;
using CoreTutorial;

namespace SOM.Game
{
    public class Token : MonoBehaviour
    {
        [SerializeField] private CanvasGroup canvasGroup;
        [SerializeField] private RectTransform firstHalfToken, secondHalfToken;
        [SerializeField] private float fadedAlpha = 0.5f;

        public void Setup()
        {
        }

        public IEnumerator AnimateHalfToScreenPos(
            bool firstHalf,
            Vector2 screenPos,
            float duration,
            AnimationCurve curve)
        {
            var tokenHalf = firstHalf ? firstHalfToken : secondHalfToken;
            // The target is treated as a world point and converted into this token's local space.
            // The yield then runs the nested animation routine to completion, keeping the half's
            // current sizeDelta.
            Vector2 localPos = transform.InverseTransformPoint(screenPos);
            yield return CollapsableWidget.AnimateRectTransformSizeAndPos(tokenHalf, tokenHalf.sizeDelta, localPos, duration, curve);
        }

        public void SetFaded(bool faded)
        {
            canvasGroup.alpha = faded ? fadedAlpha : 1f;
        }

        public void SetupTutorialSceneObjectSource(GeneralTutorialSceneObjectSource tutorialSceneObjectSource, int tokenNumber)
        {
            tutorialSceneObjectSource.SetEntry($"token{tokenNumber}a", firstHalfToken.gameObject, false);
            tutorialSceneObjectSource.SetEntry($"token{tokenNumber}b", secondHalfToken.gameObject, false);
        }
    }
}
