/*
 * Remedial run of the practice task that never reports failed practice. On its first trial only,
 * it holds the trial behind a splash screen until the ready button is pressed. DoPretrial shows
 * the splash and wires the button, and ReadyButtonClicked hides it, drops the listener and runs
 * the normal pretrial step.
 */
using EFMat;
using TaskPattern;
using UnityEngine.Events;
using UnityEngine.UI;

namespace EFMatMagnitude
{
    public class EFMatMagnitudeRemedialTask: EFMatMagnitudePracticeTask, IRemedialTask
    {
        protected override bool FailedPractice() => false;
        
        protected override void DoPretrial(ITaskTrial trial)
        {
            if (IsFirstTrial)
            {
                EFMatRemedialSplashViewElements elements = ((TaskViewPresenter.TaskView as EFMatMagnitudeTaskView).GetElements).remedialSplashViewElements;
                elements.container.gameObject.SetActive(true);
                elements.readyButton.GetComponent<Button>().onClick.AddListener(() => ReadyButtonClicked(trial));
            }
            else
            {
                base.DoPretrial(trial);
            }
        }

        protected void ReadyButtonClicked(ITaskTrial trial)
        {
            EFMatRemedialSplashViewElements elements  = ((TaskViewPresenter.TaskView as EFMatMagnitudeTaskView).GetElements).remedialSplashViewElements;
            elements.container.gameObject.SetActive(false);
            // Removing the listener keeps the handler added in DoPretrial from staying on the
            // button after this trial.
            elements.readyButton.GetComponent<Button>().onClick.RemoveAllListeners();
            base.DoPretrial(trial);
        }

        protected bool IsFirstTrial => _itemConfigurator.trialIndex == 0;
    }
}
