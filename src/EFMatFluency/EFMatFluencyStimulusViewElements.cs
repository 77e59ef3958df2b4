/*
 * Scene references for the stimulus: its container and the elements of the equation subview.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using TaskPattern;

namespace EFMatFluency
{
    public class EFMatFluencyStimulusViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public EFMatFluencyStimulusEquationViewElements equationViewElements;
    }
}
