/*
 * Scene references for the two response choices, A for index 0 and B for index 1, and the outlines
 * that mark a submit-mode choice.
 */
using EFMatComparison;
using UnityEngine;
using UnityEngine.UI;

namespace EFMatMagnitude
{
    public class EFMatMagnitudeResponseViewElements : EFMatComparisonResponseViewElements
    {
        public EFMatMagnitudeResponseItemViewElements responseA;
        public EFMatMagnitudeResponseItemViewElements responseB;
        public Image outlineA;
        public Image outlineB;
    }
}
