/*
 * Scene references for the fluency mock trial: the stimulus and response element groups, whose
 * number buttons the mock trial view reads.
 */
using ZENTANOR;
using TMPro;
using UnityEngine;
using EFMat;

namespace EFMatFluency
{
    public class EFMatFluencyMockTrialViewElements: EFMatMockTrialViewElements 
    {
        public EFMatFluencyStimulusViewElements stimulusViewElements;
        public EFMatFluencyResponseViewElements responseViewElements;
    }
}
