/*
 * Scene references for one pad button: its container, the clickable button, the text label, and
 * the canvas group used for dimming.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using TaskPattern;

namespace EFMatFluency
{
    public class EFMatFluencyResponseItemViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public Button button;
        public TMP_Text label;
        public CanvasGroup canvasGroup;
    }
}
