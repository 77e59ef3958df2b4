using UnityEngine;
using EFMat;
using TaskPattern;

namespace CoreSpan
{
    /// <summary>
    /// Practice Task Controller for LetterNumberSequencing task.
    /// </summary>
    public class CoreSpanRemedialTask : CoreSpanPracticeTask, IRemedialTask
    {
        /// <summary>
        /// Determines whether or not the participant failed the practice
        /// </summary>
        /// <returns>Always false for remedial</returns>
        protected override bool FailedPractice()
        {
            // The remedial round never reports failed practice, whatever the error count.
            return false;
        }

        /// <summary>
        /// Method responsible for processng the events preceding the inquiry trials.
        /// <param name="trial">current trial.</param>
        /// </summary>
        protected override void DoPretrial(ITaskTrial trial)
        {
            // The first trial waits for the splash's ready button before running the normal
            // pretrial.
            if(IsFirstTrial) {
                var remedialSplash = ((TaskViewPresenter.TaskView as CoreSpanTaskView).GetElements.remedialSplashViewElements as EFMatRemedialSplashViewElements);
                remedialSplash.container.gameObject.SetActive(true);
                // The listener captures this trial and is removed on click, so the pretrial runs
                // once.
                remedialSplash.readyButton.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => { ReadyButtonClicked(trial); });
            } else {
                base.DoPretrial(trial);
            }
        }

        protected void ReadyButtonClicked(ITaskTrial trial) 
        {
            var remedialSplash = ((TaskViewPresenter.TaskView as CoreSpanTaskView).GetElements.remedialSplashViewElements as EFMatRemedialSplashViewElements);
            remedialSplash.container.gameObject.SetActive(false);
            // Removing every listener keeps later clicks from repeating the pretrial.
            remedialSplash.readyButton.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
            base.DoPretrial(trial);
        }

        protected bool IsFirstTrial { get { return GetTrialIndex() == 0; } }
    }
}
