/// <summary>
/// The listening task, on NewMuri.Core, run from a ChegssTaskStageInfo; the scene's view elements
/// hold the dataset source asset that it reads.
/// </summary>
public class ChegssTaskModePanel : NewMuri.Core.CoreTaskModePanel
{
    protected override NewMuri.Core.ICoreTaskController CreateController()
    {
        return new Chegss.ChegssTaskController();
    }

    protected Stimuli.ChegssTaskStageInfo StageInfo => baseStageInfo as Stimuli.ChegssTaskStageInfo;

    protected override NewMuri.Core.ICoreTaskConfig CreateTaskConfig()
    {
        // LoggingMeta is set before the controller is created; the stage's times and opacities
        // are narrowed to float for the timing and view configs.
        return new Chegss.ChegssTaskConfig
        {
            LoggingMeta = _loggingMeta,
            DatasetSourceAsset = ((Chegss.ChegssTaskControllerViewElements)ControllerViewElements).datasetSourceAsset,
            taskOnly = StageInfo.TaskOnly,
            enableNewTutorial = StageInfo.TutorialMode,
            enablePractice = StageInfo.EnablePractice,
            enableRemedial = StageInfo.EnableRemedial,
            enableAssessment = StageInfo.EnableAssessment,
            TimingConfig = new Chegss.ChegssTimingConfig
            {
                itiDuration = (float)StageInfo.ITIDuration,
                stimDelayDuration = (float)StageInfo.StimulusDelayDuration,
                responseTimeOutTime = (float)StageInfo.ResponseTimeOutTime,
                feedbackDuration = (float)StageInfo.FeedbackDuration
            },
            feedbackSettings = StageInfo.FeedbackSettings,
            enabledResponseButtonOpacity = StageInfo.EnabledResponseButtonOpacity,
            disabledResponseButtonOpacity = StageInfo.DisabledResponseButtonOpacity,
            useDifficultyAlgorithm = StageInfo.UseDifficultyAlgorithm,
            difficultyAlgorithm = StageInfo.Algorithm,
            itemSelector = StageInfo.ItemSelector,
            noiseVolume = (float)StageInfo.NoiseVolume,
            terminateAfterNTrials = StageInfo.TerminateAfterNTrials
        };
    }
}
