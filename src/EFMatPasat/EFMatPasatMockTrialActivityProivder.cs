/*
 * Creates the PASAT mock-trial tutorial activity only while no Activity is set, so repeated
 * CreateActivity calls keep the first instance.
 */
using UnityEngine;
using BGC.Core;
using TaskPattern;
using EFMat;

namespace EFMatPasat
{
    public class EFMatPasatMockTrialActivityProivder : MockTrialActivityProvider
    {
        protected override void CreateActivity()
        {
            if (Activity == null)
            {
                Activity = new EFMatPasatMockTrialTutorialActivity();
            }
        }
    }
}
