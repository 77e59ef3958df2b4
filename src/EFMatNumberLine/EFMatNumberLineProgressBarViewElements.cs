/*
 * Scene references for the progress bar: the container and its slider.
 */
using UnityEngine;
using UnityEngine.UI;
using TaskPattern;

namespace EFMatNumberLine
{
    public class EFMatNumberLineProgressBarViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public Slider slider;
    }
}
