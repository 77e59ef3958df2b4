/// <summary>
/// The match-to-sample task, on NewMuri.Core, run from a MatchToSampleTaskStageInfo; the scene's
/// view elements hold the dataset source asset that it reads.
/// </summary>
public class MatchToSampleTaskModePanel : NewMuri.Core.CoreTaskModePanel
{
    protected override NewMuri.Core.ICoreTaskController CreateController()
    {
        return new MatchToSample.MatchToSampleTaskController();
    }

    /// <summary>
    /// CreateTaskConfig reads every stage setting through this property. The as cast gives null
    /// unless baseStageInfo is a MatchToSampleTaskStageInfo.
    /// </summary>
    protected Stimuli.MatchToSampleTaskStageInfo StageInfo => baseStageInfo as Stimuli.MatchToSampleTaskStageInfo;

    /// <summary>
    /// The dataset source asset comes from the controller view elements, and the direct cast
    /// requires them to be MatchToSampleTaskControllerViewElements. fixedStimDuration is copied as
    /// it stands, while the other times are cast to float. The stage's item selector and trial cap
    /// pass through unchanged, and the task's NextTrial applies that cap only when it is positive
    /// and the difficulty algorithm is off.
    /// </summary>
    protected override NewMuri.Core.ICoreTaskConfig CreateTaskConfig()
    {
        // LoggingMeta is set before the controller is created; the stage's times are narrowed
        // to float for the timing config.
        return new MatchToSample.MatchToSampleTaskConfig
        {
            LoggingMeta = _loggingMeta,
            DatasetSourceAsset = ((MatchToSample.MatchToSampleTaskControllerViewElements)ControllerViewElements).datasetSourceAsset,
            taskOnly = StageInfo.TaskOnly,
            enableNewTutorial = StageInfo.TutorialMode,
            enablePractice = StageInfo.EnablePractice,
            enableRemedial = StageInfo.EnableRemedial,
            enableAssessment = StageInfo.EnableAssessment,
            TimingConfig = new MatchToSample.MatchToSampleTimingConfig
            {
                itiDuration = (float)StageInfo.ITIDuration,
                stimDisplayTime = (float)StageInfo.StimulusDisplayTime,
                responseTimeOutTime = (float)StageInfo.ResponseTimeOutTime,
                delayDuration = (float)StageInfo.ResponseDelayDuration,
                feedbackDuration = (float)StageInfo.FeedbackDuration,
                fixedStimDuration = StageInfo.FixedStimDuration
            },
            disableResponseDuringStim = StageInfo.DisableResponseDuringStim,
            feedbackSettings = StageInfo.FeedbackSettings,
            enabledResponseButtonOpacity = StageInfo.EnabledResponseButtonOpacity,
            disabledResponseButtonOpacity = StageInfo.DisabledResponseButtonOpacity,
            useDifficultyAlgorithm = StageInfo.UseDifficultyAlgorithm,
            difficultyAlgorithm = StageInfo.Algorithm,
            itemSelector = StageInfo.ItemSelector,
            terminateAfterNTrials = StageInfo.TerminateAfterNTrials
        };
    }
}
