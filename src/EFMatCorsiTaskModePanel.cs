/*
 * Builds the block-tapping task controller from the stage's Corsi settings and the view elements
 * serialized on this panel, sharing the panel's logging meta with the task config.
 */
using EFMat;
using EFMatCorsi;
using Stimuli;
using UnityEngine;

/// <summary>
/// Block-tapping panel. It begins through the base DoBeginTask and applies no skin, so the
/// panel's own view elements are used. TutorialMode runs the new tutorial first.
/// </summary>
public class EFMatCorsiTaskModePanel : EFMatTaskModePanel
{
    [SerializeField]
    protected EFMatCorsiTaskControllerViewElements controllerViewElements;

    protected override EFMatGeneralTaskController CreateController()
    {
        // A direct cast, so a stage info of any other type throws InvalidCastException here rather
        // than failing later on a null.
        EFMatCorsiTaskStageInfo info = (EFMatCorsiTaskStageInfo)baseStageInfo;
        // Set before the config is built, so the LoggingMeta handed to the task config below
        // already carries this flag.
        _loggingMeta.includeFeedbackTimeInReactionTime = info.IncludeFeedbackTimeInReactionTime;
        // TutorialMode feeds enableNewTutorial while EnableTutorial feeds enableTutorial: two
        // separate switches. Each timing value is narrowed to float by an explicit cast.
        return new EFMatCorsiTaskController().Configure(new EFMatCorsiTaskControllerConfig
        {
            viewElements = controllerViewElements,
            taskConfig = new EFMatCorsiTaskConfig
            {
                taskOnlyType = info.TaskOnlyType,
                enableNewTutorial = info.TutorialMode,
                enableTutorial = info.EnableTutorial,
                enablePractice = info.EnablePractice,
                enableRemedial = info.EnableRemedial,
                difficultyAlgorithm = info.DifficultyAlgorithm,
                sequencesType = info.SequenceType,
                fixedPracticeTrials = info.FixedPracticeTrials,
                fixedRemedialTrials = info.FixedRemedialTrials,
                practiceErrorsForRemedial = info.PracticeErrorsForRemedial,
                usingDragMode = info.UsingDragMode,
                LoggingMeta = _loggingMeta,
                TimingConfig = new EFMatCorsiTimingConfig
                {
                    preTaskTime = (float)info.PreTaskTime,
                    stimDisplayTime = (float)info.StimDisplayTime,
                    responseTime = (float)info.ResponseTime,
                    feedbackTime = (float)info.FeedbackTime,
                    itiTime = (float)info.ITITime
                }
            }
        });
    }
}
