/*
 * Remedial run of the practice task. Before the first trial it shows a splash and holds that trial
 * until the ready button is clicked, then runs the normal pretrial. Later trials go straight to
 * the base pretrial.
 */
using UnityEngine;
using UnityEngine.UI;
using ZENTANOR;
using TaskPattern;
using BGC.TaskUtility;
using EFMat;

namespace EFMatPasat
{
    public class EFMatPasatRemedialTask : EFMatPasatPracticeTask, IRemedialTask
    {
        protected override void DoPretrial(ITaskTrial trial)
        {
            if (IsFirstTrial)
            {
                var remedialSplashViewElements = (TaskViewPresenter.TaskView as EFMatPasatTaskView).GetElements.remedialSplashViewElements;

            //show
            remedialSplashViewElements.container.gameObject.SetActive(true);

            // The base pretrial is deferred into this click handler, so the first trial does not
            // begin until the participant taps ready.
            remedialSplashViewElements.readyButton.GetComponent<Button>().onClick.AddListener(() => ReadyButtonClicked(trial));
            }
            else
            {
                base.DoPretrial(trial);
            }

        }

        protected void ReadyButtonClicked(ITaskTrial trial)
        {
            var remedialSplashViewElements = (TaskViewPresenter.TaskView as EFMatPasatTaskView).GetElements.remedialSplashViewElements;
            //hide
            remedialSplashViewElements.container.gameObject.SetActive(false);
            // Clearing the listeners stops a later splash from stacking handlers that would rerun
            // the pretrial for an earlier trial.
            remedialSplashViewElements.readyButton.GetComponent<Button>().onClick.RemoveAllListeners();

            base.DoPretrial(trial);
        }

        protected bool IsFirstTrial {get {return _itemConfigurator.trialIndex == 0;} }

    }
}
