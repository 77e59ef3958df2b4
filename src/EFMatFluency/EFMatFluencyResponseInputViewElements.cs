/*
 * Scene references for the answer display: its container, the text label holding the typed answer,
 * and a background image.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using TaskPattern;

namespace EFMatFluency
{
    public class EFMatFluencyResponseInputViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public TMP_Text label;
        public Image platform;
    }
}
