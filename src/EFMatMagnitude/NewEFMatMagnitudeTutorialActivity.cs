/*
 * Magnitude tutorial activity that creates its view once, plays it, and sets it to continue on its
 * own after a 50.0 delay.
 */
using EFMat;
using TaskPattern;
using UnityEngine;
using Trial = EFMatMathFluency.Trial;
using TrialElement = EFMatMathFluency.TrialElement;

namespace EFMatMagnitude
{
    public class NewEFMatMagnitudeTutorialActivity : NewEFMatTutorialActivity
    {
        protected override void PlayActivity()
        {
            _view.Play();
        }

        protected override void CreateView()
        {
            // The check keeps an existing view, so repeated calls do not replace it.
            if (View == null)
            {
                View = new EFMatMagnitudeTutorialActivityView();
            }  
        }

        
        protected override void SetViewConfig()
        {
            View.SetConfig(new EFMatTroActivityViewConfig
            {
                autoContinueAfterDelay = true,
                autoContinueDelayDuration = 50.0f
            });
        }

    }
}
