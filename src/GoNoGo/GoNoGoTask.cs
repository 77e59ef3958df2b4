/*
 * Defines the practice and remedial forms of the go/no-go task on top of GoNoGoTask. Practice
 * counts every trial that its base evaluates as incorrect, and reports failed practice once that
 * count reaches the configured remedial threshold. Remedial tracks the trial number from
 * NextTrial, shows a splash panel before its first trial and runs the normal pretrial only after
 * the ready button is pressed. It also marks each response view config to reset, and always
 * reports that practice did not fail.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Cysharp.Threading.Tasks;
using TaskPattern;
using Random = UnityEngine.Random;
using BGC.Scripting;
using EFMat;
using PolyRules;
using Stimuli;

namespace GoNoGo
{
    #region Task
    /// <summary>
    /// Readies each trial from the item configurator and gives its response view the trial's item
    /// and rule; the view reports the collectible, tapped or let pass, and the directions entered
    /// for the trial's nav stimulus, if it showed one. The collectible is right when it was tapped
    /// exactly if it was to be collected, the nav stimulus when its directions were entered in
    /// order. The task ends after its dataset's last trial, or once the errors of a performance
    /// termination rule are reached.
    /// </summary>
    public class GoNoGoTask : GeneralTask
    {
        protected GoNoGoTaskConfig _taskConfig => Config as GoNoGoTaskConfig;
        protected GoNoGoTaskItemConfigurator _itemConfigurator => ItemConfigurator as GoNoGoTaskItemConfigurator;

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            _itemConfigurator.UpdateConfiguration(new GoNoGoTaskItemConfiguratorParams(TrialResult as GoNoGoTaskTrialResult));
            if (_itemConfigurator.CurrentTrial == null)
            {
                return null;
            }
            var trial = (GoNoGoTaskTrial)currentTrial;
            trial.TrialNumber = _itemConfigurator.CurrentTrial.TrialNumber;
            return trial;
        }

        protected override void DoPretrial(ITaskTrial trial)
        {
            trial.ResponseView().SetConfig(NextResponseViewConfig(_itemConfigurator.CurrentTrial));
            PretrialDone(trial);
        }

        protected virtual GoNoGoTaskResponseViewConfig NextResponseViewConfig(GoNoGoTaskDatasetItem nextItem)
        {
            return new GoNoGoTaskResponseViewConfig { Item = nextItem, RuleText = _itemConfigurator.ViewItemConfig.GetRuleText() };
        }

        protected override bool ShouldAbortTask()
        {
            var output = TaskAccumulator.Output() as GoNoGoTaskAccumulatorOutput;
            return output != null && (_taskConfig.StageInfo.TerminationRulesCollectibles.IsReached(output.TotalIncorrectCollectibles) ||
                                      _taskConfig.StageInfo.TerminationRulesNav.IsReached(output.TotalIncorrectNavs));
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            var output = (GoNoGoTaskResponderOutput)ResponderOutput(trialOutput);
            GoNoGoTaskDatasetItem item = _itemConfigurator.CurrentTrial;
            GoNoGoNavResponse nav = output.NavResponse;
            bool collected = output.CollectibleResponse.ResponseTimeEpoch >= 0;
            var evaluation = new GoNoGoTaskTrialEvaluatorOutput
            {
                HasCollectibleResponse = true,
                ShouldCollect = item.ShouldCollect,
                CollectibleCorrect = collected == item.ShouldCollect,
                ResponseTimeMS = collected ? output.CollectibleResponse.ResponseTimeEpoch - output.CollectibleResponse.AppearTimeEpoch : -1,
                HasNavResponse = nav != null,
                NavCorrect = nav != null && nav.Directions.SequenceEqual(item.SharedNavStimuli[nav.Index].Directions)
            };
            return new GoNoGoTaskTrialResult
            {
                TrialNumber = item.TrialNumber,
                EvaluatorOutput = evaluation,
                collectibleResponse = output.CollectibleResponse,
                navResponse = nav,
                isCorrect = evaluation.CollectibleCorrect && (nav == null || evaluation.NavCorrect),
                timedOut = !collected
            };
        }

        protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
        {
            GoNoGoTaskTrialEvaluatorOutput evaluation = ((GoNoGoTaskTrialResult)trialResult).EvaluatorOutput;
            return new GoNoGoTaskFeedbackProperties
            {
                HasCollectibleResult = evaluation.HasCollectibleResponse,
                CollectibleCorrect = evaluation.CollectibleCorrect,
                HasNavResult = evaluation.HasNavResponse,
                NavCorrect = evaluation.NavCorrect,
                ShouldCollect = evaluation.ShouldCollect
            };
        }

        /// <summary>
        /// The trial log is opened by the first trial, so only a task that ran one closes it.
        /// </summary>
        protected override void FinalizeLoggers()
        {
            if (TrialOutput != null)
            {
                ((GoNoGoTaskTrialLogger)TrialLogger).EndTrialLogger();
            }
            base.FinalizeLoggers();
        }
    }
    #endregion

    #region Practice
    public class GoNoGoPracticeTask : GoNoGoTask, IPracticeTask, IAbortablePracticeTask
    {
        /// <summary>
        /// Counts incorrect evaluated trials over the whole run and is never reset here.
        /// </summary>
        protected int practiceErrors;
        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            var result = base.EvaluateTrial(trial, trialOutput) as GoNoGoTaskTrialResult;
            if (!result.isCorrect)
                practiceErrors += 1;

            return result;
        }

        protected int PracticeMissCount() => practiceErrors;

        /// <summary>
        /// With PracticeErrorsForRemedial at 3, three incorrect trials mark practice as failed and
        /// two do not.
        /// </summary>
        protected virtual bool FailedPractice()
        {
            return PracticeMissCount() >= _taskConfig.PracticeErrorsForRemedial;
        }

        public override ITaskOutput TaskOutput()
        {
            return new EFMatTaskOutput { failedPractice = FailedPractice() };
        }
    }

    public class GoNoGoRemedialTask : GoNoGoPracticeTask, IRemedialTask
    {
        /// <summary>
        /// Set from the current trial in NextTrial. It starts at 0, so IsFirstTrial stays true
        /// until a trial with another number passes through NextTrial.
        /// </summary>
        protected int TrialNumber;

        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            var currentTrialValue = (GoNoGoTaskTrial)currentTrial;
            TrialNumber = currentTrialValue.TrialNumber;

            return base.NextTrial(currentTrial, algorithmValue);
        }

        protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
        {
            return base.EvaluateTrial(trial, trialOutput);
        }

        protected override void DoPretrial(ITaskTrial trial)
        {
            // On the first trial the normal pretrial is held back: the splash is shown, and
            // ReadyButtonClicked runs the pretrial later.
            if (IsFirstTrial)
            {
                EFMatRemedialSplashViewElements elements = (TaskViewPresenter.TaskView as GoNoGoTaskView).GetElements.remedialSplashViewElements;
                elements.container.gameObject.SetActive(true);
                elements.readyButton.GetComponent<Button>().onClick.AddListener(() => ReadyButtonClicked(trial));

                GoNoGoTaskDatasetItem nextItem = _itemConfigurator.CurrentTrial;
                // The response view gets its config now, including the remedial reset flag, while
                // the splash is still up.
                trial.ResponseView()?.SetConfig(NextResponseViewConfig(nextItem));
            }
            else
            {
                base.DoPretrial(trial);
            }
        }

        protected void ReadyButtonClicked(ITaskTrial trial)
        {
            EFMatRemedialSplashViewElements elements = (TaskViewPresenter.TaskView as GoNoGoTaskView).GetElements.remedialSplashViewElements;
            elements.container.gameObject.SetActive(false);
            // Listeners are cleared so that a later splash does not call this handler twice.
            elements.readyButton.GetComponent<Button>().onClick.RemoveAllListeners();

            base.DoPretrial(trial);
        }

        protected override GoNoGoTaskResponseViewConfig NextResponseViewConfig(GoNoGoTaskDatasetItem nextItem)
        {
            GoNoGoTaskResponseViewConfig returnVal = base.NextResponseViewConfig(nextItem);
            returnVal.ShouldResetForRemedial = true;
            return returnVal;
        }

        protected bool IsFirstTrial => TrialNumber == 0;

        /// <summary>
        /// TaskOutput in this class calls this version, so remedial output always has
        /// failedPractice false.
        /// </summary>
        protected virtual bool FailedPractice()
        {
            return false;
        }

        public override ITaskOutput TaskOutput()
        {
            return new EFMatTaskOutput { failedPractice = FailedPractice() };
        }
    }
    #endregion
}
