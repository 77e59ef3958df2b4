/// <summary>
/// The new DMCC cued task switching, on NewMuri.Core: the twin of
/// DmccCuedTaskSwitchingTaskModePanel, run from a NewDmccCuedTaskSwitchingTaskStageInfo. The
/// answer window, CuedTrialTimeoutTime, is the time a trial with fixed stimulus durations lasts
/// from the probe's onset.
/// </summary>
public class NewDmccCuedTaskSwitchingTaskModePanel : NewMuri.Core.CoreTaskModePanel
{
    /// <summary>
    /// Each call returns a new controller, so nothing carries over from an earlier run of this
    /// panel.
    /// </summary>
    protected override NewMuri.Core.ICoreTaskController CreateController()
    {
        return new NewDmccCuedTaskSwitching.DmccCuedTaskSwitchingTaskController();
    }

    /// <summary>
    /// An "as" cast that re-runs on every read. If the stage info is missing or of another type,
    /// this is null, and CreateTaskConfig throws on its first read.
    /// </summary>
    protected Stimuli.NewDmccCuedTaskSwitchingTaskStageInfo StageInfo => baseStageInfo as Stimuli.NewDmccCuedTaskSwitchingTaskStageInfo;

    /// <summary>
    /// The stage's durations are narrowed to float, and CuedTrialTimeoutTime becomes the timing's
    /// responseTimeoutTime. FixedStimDuration is not assigned here, so it keeps the true from its
    /// field initializer, and the probe stays up for its full duration.
    /// </summary>
    protected override NewMuri.Core.ICoreTaskConfig CreateTaskConfig()
    {
        // The keyboard settings are nested. keysEnabled and keyString, the stage's key list as one
        // string, sit on the inner input object, while keyLabelsEnabled sits on the outer config.
        // NextTrial hands this config to the response view. The two button opacities are passed
        // through unchanged.
        return new NewDmccCuedTaskSwitching.DmccCuedTaskSwitchingTaskConfig
        {
            datasetId = StageInfo.DatasetId,
            trialJsonFile = StageInfo.TrialJsonFile,
            LoggingMeta = _loggingMeta,
            taskOnly = StageInfo.TaskOnly,
            enableTutorial = StageInfo.EnableTutorial,
            enablePractice = StageInfo.EnablePractice,
            enableRemedial = StageInfo.EnableRemedial,
            enableTutorial2 = StageInfo.EnableTutorial2,
            enablePractice2 = StageInfo.EnablePractice2,
            enableRemedial2 = StageInfo.EnableRemedial2,
            enableTutorial3 = StageInfo.EnableTutorial3,
            enablePractice3 = StageInfo.EnablePractice3,
            enableRemedial3 = StageInfo.EnableRemedial3,
            TimingConfig = new NewDmccCuedTaskSwitching.DmccCuedTaskSwitchingTimingConfig
            {
                cueDuration = (float)StageInfo.CueDuration,
                delayDuration = (float)StageInfo.DelayDuration,
                probeDuration = (float)StageInfo.ProbeDuration,
                feedbackDuration = (float)StageInfo.FeedbackDuration,
                itiDuration = (float)StageInfo.ITIDuration,
                responseTimeoutTime = (float)StageInfo.CuedTrialTimeoutTime
            },
            fixedTrials = StageInfo.Trials,
            fixedPracticeTrials = StageInfo.PracticeTrials,
            fixedPracticeTrials2 = StageInfo.PracticeTrials2,
            fixedPracticeTrials3 = StageInfo.PracticeTrials3,
            enabledResponseButtonOpacity = StageInfo.EnabledResponseButtonOpacity,
            disabledResponseButtonOpacity = StageInfo.DisabledResponseButtonOpacity,
            KeyboardConfig = new JALVOTIA.Core.NewGeneralTaskResponseKeyboardInputConfig
            {
                keyboardInputObject = new JALVOTIA.Core.NewGeneralTaskResponseKeyboardInput
                {
                    keysEnabled = StageInfo.UsingKeyboardInputs,
                    keyString = StageInfo.KeyboardInputs
                },
                keyLabelsEnabled = StageInfo.UsingKeyboardTextLabels
            }
        };
    }
}
