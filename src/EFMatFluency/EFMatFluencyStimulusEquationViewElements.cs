/*
 * Scene references for the equation: the container that is shown or hidden as a whole, and the
 * four item elements in left-to-right order.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using TaskPattern;

namespace EFMatFluency
{
    public class EFMatFluencyStimulusEquationViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public EFMatFluencyStimulusNumberItemViewElements numberLeft;
        public EFMatFluencyStimulusNumberItemViewElements operatorSymbol;
        public EFMatFluencyStimulusNumberItemViewElements numberRight;
        public EFMatFluencyStimulusNumberItemViewElements equalsSymbol;
    }
}
