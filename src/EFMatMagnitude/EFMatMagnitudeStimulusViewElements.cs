/*
 * Scene references for the two stimulus slots, A drawn on the left and B on the right, and the
 * divider shown between them.
 */
using EFMatComparison;
using UnityEngine;
using UnityEngine.UI;

namespace EFMatMagnitude
{
    public class EFMatMagnitudeStimulusViewElements : EFMatComparisonStimulusViewElements
    {        
        public EFMatMagnitudeStimulusItemViewElements stimAViewElements;
        public EFMatMagnitudeStimulusItemViewElements stimBViewElements;
        public Transform divider;
    }
}
