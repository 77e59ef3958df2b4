/*
 * Scene references for a practice feedback image and the correct and incorrect sprites it can
 * show.
 */
using UnityEngine;
using UnityEngine.UI;
using TaskPattern;

namespace EFMatMagnitude
{

    public class EFMatMagnitudeTaskPracticeFeedbackViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public Sprite imageCorrect;
        public Sprite imageIncorrect;
        public Image imageFeedback;
    }
}
