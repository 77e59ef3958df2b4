/*
 * Scene references for one number stimulus: the whole-number label, the fraction layout, and the
 * outline with the normal and timeout colors that feedback switches between.
 */
using UnityEngine;
using UnityEngine.UI;
using TaskPattern;
using TMPro;

namespace EFMatMagnitude
{

    public class EFMatMagnitudeStimulusItemViewElements : MonoBehaviour, ITaskViewElements
    {

        public Transform container;
        public Image background;
        public Image outline;
        public Color outlineColor;
        public Color timeoutOutlineColor;
        public TMP_Text label;

        public EFMatMagnitudeStimulusFractionViewElements fractionViewElements;
    }
}
