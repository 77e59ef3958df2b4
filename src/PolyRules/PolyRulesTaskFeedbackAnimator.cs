/*
 * Flashes one of three feedback panels (correct, incorrect or timed out) and fades it out along an
 * animation curve.
 */
using System.Collections;
using BGC.Utility;
using UnityEngine;
using UnityEngine.UI;

namespace PolyRules {
    public class PolyRulesTaskFeedbackAnimator: MonoBehaviour {
        [SerializeField] private CanvasGroup canvasGroup;
        [SerializeField] private GameObject correctView;
        [SerializeField] private GameObject incorrectView;
        [SerializeField] private GameObject timedOutView;
        [SerializeField] private AnimationCurve alphaCurve;

        private Coroutine animation;

        private void Start() {
            canvasGroup.alpha = 0f;
            timedOutView.SetActive(false);
            correctView.SetActive(false);
            incorrectView.SetActive(false);
        }

        public void ShowFeedback(bool isCorrect, bool timedOut, float duration) {
            // A timeout overrides the correctness flag, so only the timed-out panel shows
            // regardless of isCorrect.
            if (timedOut) {
                timedOutView.SetActive(true);
                correctView.SetActive(false);
                incorrectView.SetActive(false);
            } else {
                timedOutView.SetActive(false);
                correctView.SetActive(isCorrect);
                incorrectView.SetActive(!isCorrect);
            }
            
            // Stopping the running fade first keeps two coroutines from writing alpha at once when
            // feedback arrives quickly.
            if (animation != null) { StopCoroutine(animation); }
            animation = StartCoroutine(AnimateFeedback(duration));
        }

        private IEnumerator AnimateFeedback(float duration) {
            canvasGroup.alpha = 1f;
            yield return CoroutineUtility.TimedCoroutineForwardTime(duration, (t) => {
                    // The curve is sampled at t / duration. For example, with duration 2 and t of
                    // 1, it is evaluated at 0.5.
                    canvasGroup.alpha = alphaCurve.Evaluate(t / duration);
                }, () => { }
            );
            // Alpha is forced to 0 at the end, so the panel is hidden whatever the curve's last
            // value was.
            canvasGroup.alpha = 0f;
        }
    }
}
