/// <summary>
/// The new DMCC Sternberg task, on NewMuri.Core: the twin of DmccSternbergTaskModePanel, run from
/// a NewDmccSternbergTaskStageInfo.
/// </summary>
public class NewDmccSternbergTaskModePanel : NewMuri.Core.CoreTaskModePanel
{
    /// <summary>
    /// Each call returns a new controller, so nothing carries over from an earlier run of this
    /// panel.
    /// </summary>
    protected override NewMuri.Core.ICoreTaskController CreateController()
    {
        return new NewDmccSternberg.DmccSternbergTaskController();
    }

    /// <summary>
    /// An "as" cast that re-runs on every read. If the stage info is missing or of another type,
    /// this is null, and CreateTaskConfig throws on its first read.
    /// </summary>
    protected Stimuli.NewDmccSternbergTaskStageInfo StageInfo => baseStageInfo as Stimuli.NewDmccSternbergTaskStageInfo;

    /// <summary>
    /// Only one tutorial, practice and remedial flag and one practice pick string are copied. The
    /// keyboard config is NewMuri.Core's flat form, with keyboardInputsEnabled, keyListString and
    /// keyLabelsEnabled on one object. The task's NextResponseViewConfig passes it to the response
    /// view and narrows both opacities to float there.
    /// </summary>
    protected override NewMuri.Core.ICoreTaskConfig CreateTaskConfig()
    {
        // LoggingMeta is set before the controller is created; the stage's times are narrowed
        // to float for the timing config.
        return new NewDmccSternberg.DmccSternbergTaskConfig
        {
            LoggingMeta = _loggingMeta,
            taskOnly = StageInfo.TaskOnly,
            enableTutorial = StageInfo.EnableTutorial,
            enablePractice = StageInfo.EnablePractice,
            enableRemedial = StageInfo.EnableRemedial,
            TimingConfig = new NewDmccSternberg.DmccSternbergTimingConfig
            {
                list1Duration = (float)StageInfo.List1Duration,
                list2Duration = (float)StageInfo.List2Duration,
                delay = (float)StageInfo.DelayDuration,
                probeDuration = (float)StageInfo.ProbeDuration,
                iti = (float)StageInfo.ITIDuration,
                trialTimeoutTime = (float)StageInfo.TrialTimeoutTime
            },
            fixedTrials = StageInfo.Trials,
            fixedPracticeTrials = StageInfo.PracticeTrials,
            datasetId = StageInfo.DatasetId,
            trialJsonFile = StageInfo.TrialJsonFile,
            enabledResponseButtonOpacity = StageInfo.EnabledResponseButtonOpacity,
            disabledResponseButtonOpacity = StageInfo.DisabledResponseButtonOpacity,
            KeyboardConfig = new NewMuri.Core.GeneralTaskResponseKeyboardInputConfig
            {
                keyboardInputsEnabled = StageInfo.UsingKeyboardInputs,
                keyListString = StageInfo.KeyboardInputs,
                keyLabelsEnabled = StageInfo.UsingKeyboardTextLabels
            }
        };
    }
}
