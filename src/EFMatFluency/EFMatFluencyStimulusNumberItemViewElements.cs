/*
 * Scene references for one equation slot: its container, text label, and a background image.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using TaskPattern;

namespace EFMatFluency
{
    public class EFMatFluencyStimulusNumberItemViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public TMP_Text label;
        public Image platform;
    }
}
