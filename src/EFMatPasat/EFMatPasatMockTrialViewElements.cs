/*
 * Scene references for the PASAT mock trial: stimulus elements, and response elements whose
 * buttons list CreateItemViews turns into item views.
 */
using UnityEngine;
using EFMat;

namespace EFMatPasat
{
    public class EFMatPasatMockTrialViewElements : EFMatMockTrialViewElements
    {
        public EFMatPasatStimulusViewElements stimulusViewElements;
        public EFMatPasatResponseViewElements responseViewElements;
    }
}
