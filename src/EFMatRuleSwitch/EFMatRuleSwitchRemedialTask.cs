/*
 * Remedial rule-switch task that never reports failure and holds its first trial behind a ready
 * splash.
 */
using EFMat;
using ZENTANOR;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchRemedialTask : EFMatRuleSwitchPracticeTask, IRemedialTask
    {
        protected bool isPractice;

        protected override bool FailedPractice()
        {
            return false;
        }

        protected override void DoPretrial(ITaskTrial trial)
        {
			 (Algorithm as SimpleSequenceAlgorithm).GetValue();

             Debug.Log(_itemConfigurator.trialIndex);
             Debug.Log(isPractice);

            // For the first trial the pretrial waits: the splash is shown, and a click on the
            // ready button runs ReadyButtonClicked, which hides the splash and starts the trial.
            // Later trials start directly.
            if(_itemConfigurator.trialIndex == 0){
                Debug.Log("true");

                var tView = TaskViewPresenter.TaskView as EFMatCongruency.EFMatCongruencyTaskView;
                var elements = tView.GetElements.remedialSplashViewElements;
                Debug.Log(elements);
                elements.container.gameObject.SetActive(true);
                elements.readyButton.GetComponent<Button>().onClick.AddListener(() => ReadyButtonClicked(trial));
            }else{
                base.DoPretrial(trial);
            }
		}

    }
}
