/*
 * Tutorial view that runs the shared tutorial presentation and reports that it finishes
 * immediately.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using CoreSequence;
using TaskPattern;
using DG.Tweening;
using LeTai.TranslucentImage;
using EFMat;
using Deb = BGC.Debugging.Logger;

namespace EFMatFluency
{
    public class EFMatFluencyTaskTutorialView: EFMatTaskTutorialView
    {
        private EFMatFluencyTaskTutorialViewElements _elements => Elements as EFMatFluencyTaskTutorialViewElements;
        private EFMatFluencyTaskTutorialViewConfig _config => Config as EFMatFluencyTaskTutorialViewConfig;
        
        protected override bool DoPresent()
        {
            base.DoPresent();

            // The base result is discarded, and returning false means presentation is never
            // treated as taking time, whatever the base reports.
            return false;
        }
    }

    

}
