/*
 * Practice rule-switch task: counts wrong trials and reports in its output whether practice
 * failed, judged against a config threshold that subclasses choose.
 */
using UnityEngine;
using UnityEngine.UI;
using BGC.Audio;
using BGC.UI.Panels;
using BGC.Utility;
using EFMat;
using EFMatCongruency;
using ZENTANOR;
using TaskPattern;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchPracticeTask : EFMatRuleSwitchTask, IPracticeTask, IAbortablePracticeTask
    {
        protected bool dmb = true;
        protected int practiceErrors;

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            // Scoring stays in the base task; this override only adds to the error count when the
            // result is incorrect.
            EFMatRuleSwitchTaskTrialResult result = base.EvaluateTrial(trial, trialOutput) as EFMatRuleSwitchTaskTrialResult;
            if (!result.isCorrect)
            {
                practiceErrors++;
            }
            return result;
        }

        protected int PracticeMissCount()
        {
            return practiceErrors;
        }

        protected virtual bool FailedPractice()
        {
            // The default threshold is the mixed one; single-rule and remedial subclasses override
            // it.
            return PracticeMissCount() >= _taskConfig.mixedPracticeErrorsForRemedial;
        }

        public override ITaskOutput TaskOutput()
        {
            return new EFMatTaskOutput
            {
                failedPractice = FailedPractice()
            };
        }

        protected override void DoPretrial(ITaskTrial trial)
        {
            base.DoPretrial(trial);
        }

        /// <summary>
        /// Hides the remedial splash and removes its ready-button listeners before running the base
        /// pretrial, so a later tap cannot start the same trial again.
        /// </summary>
        protected void ReadyButtonClicked(ITaskTrial trial){
            var tView = TaskViewPresenter.TaskView as EFMatCongruency.EFMatCongruencyTaskView;
            var elements = tView.GetElements.remedialSplashViewElements;
            elements.container.gameObject.SetActive(false);
            elements.readyButton.GetComponent<Button> ().onClick.RemoveAllListeners();
            base.DoPretrial(trial);
        }
    }
}
