/*
 * Builds the cued task-switching controller and a DmccCuedTaskSwitchingTaskConfig from stage
 * settings. CreateTaskConfig reads a DmccCuedTaskSwitchingTaskStageInfo unless IsHubManaged() is
 * true. In that case CreateHubManagedTaskConfig reads CuedTaskSwitching-prefixed fields from a
 * MuriHubTaskStageInfo. The task has three tutorial, practice and remedial sequences, each with
 * its own flags and practice trial set, and both paths fill all three. Only the standalone path
 * sets button opacities and keyboard input. Both paths copy _loggingMeta, so SetLoggingMeta should
 * run first.
 */
using BGC.Scripting;
using DmccCuedTaskSwitching;
using JALVOTIA;
using JALVOTIA.Core;
using Stimuli;

public class DmccCuedTaskSwitchingTaskModePanel : MuriTaskModePanel
{
    protected override ICoreTaskController CreateController()
    {
        return new DmccCuedTaskSwitchingTaskController();
    }

    // separating this for code cleanliness
    protected DmccCuedTaskSwitchingTaskStageInfo StageInfo => baseStageInfo as DmccCuedTaskSwitchingTaskStageInfo;

    /// <summary>
    /// Hub mode is tested first because StageInfo is null for a hub stage and the reads below would
    /// throw.
    /// </summary>
    protected override ICoreTaskConfig CreateTaskConfig()
    {
        if (IsHubManaged()){
            return CreateHubManagedTaskConfig();
        }
        
        // Each numbered group of flags (none, 2 and 3) pairs with the practice trial set of the
        // same suffix. Timings are cast to float, and the timeout comes from CuedTrialTimeoutTime.
        return new DmccCuedTaskSwitchingTaskConfig
        {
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
            TimingConfig = new DmccCuedTaskSwitchingTimingConfig
            {
                cueDuration = (float)StageInfo.CueDuration,
                delayDuration = (float)StageInfo.DelayDuration,
                probeDuration = (float)StageInfo.ProbeDuration,
                feedbackDuration = (float)StageInfo.FeedbackDuration,
                itiDuration = (float)StageInfo.ITIDuration,
                trialTimeoutTime = (float)StageInfo.CuedTrialTimeoutTime
            },
            fixedTrials = StageInfo.Trials,
            fixedPracticeTrials = StageInfo.PracticeTrials,
            fixedPracticeTrials2 = StageInfo.PracticeTrials2,
            fixedPracticeTrials3 = StageInfo.PracticeTrials3,
            datasetId = StageInfo.DatasetId,
            trialJsonFile = StageInfo.TrialJsonFile,
            enabledResponseButtonOpacity = StageInfo.EnabledResponseButtonOpacity,
            disabledResponseButtonOpacity = StageInfo.DisabledResponseButtonOpacity,
            KeyboardConfig = new NewGeneralTaskResponseKeyboardInputConfig
            {
                keyboardInputObject = new NewGeneralTaskResponseKeyboardInput
                {
                    keysEnabled = StageInfo.UsingKeyboardInputs,
                    keyString = StageInfo.KeyboardInputs
                },
                keyLabelsEnabled = StageInfo.UsingKeyboardTextLabels
            }
        };
    }

    /// <summary>
    /// Unlike several other hub paths, this one reads the dataset id and trial file from the hub
    /// stage instead of fixing them.
    /// </summary>
    protected override ICoreTaskConfig CreateHubManagedTaskConfig()
    {
        // Null unless baseStageInfo is a MuriHubTaskStageInfo, and a member read on it then
        // throws.
        MuriHubTaskStageInfo muriHubStageInfo = baseStageInfo as MuriHubTaskStageInfo;
        
        // All three flag groups and practice sets are mapped one to one. The timeout uses the
        // hub's CuedTrialTimeoutTime field, which lacks the CuedTaskSwitching prefix the other
        // timings have. Keyboard and opacity settings keep the config's defaults.
        return new DmccCuedTaskSwitchingTaskConfig
        {
            LoggingMeta = _loggingMeta,
            taskOnly = muriHubStageInfo.CuedTaskSwitchingTaskOnly,
            enableTutorial = muriHubStageInfo.CuedTaskSwitchingEnableTutorial,
            enablePractice = muriHubStageInfo.CuedTaskSwitchingEnablePractice,
            enableRemedial = muriHubStageInfo.CuedTaskSwitchingEnableRemedial,
            enableTutorial2 = muriHubStageInfo.CuedTaskSwitchingEnableTutorial2,
            enablePractice2 = muriHubStageInfo.CuedTaskSwitchingEnablePractice2,
            enableRemedial2 = muriHubStageInfo.CuedTaskSwitchingEnableRemedial2,
            enableTutorial3 = muriHubStageInfo.CuedTaskSwitchingEnableTutorial3,
            enablePractice3 = muriHubStageInfo.CuedTaskSwitchingEnablePractice3,
            enableRemedial3 = muriHubStageInfo.CuedTaskSwitchingEnableRemedial3,
            TimingConfig = new DmccCuedTaskSwitchingTimingConfig
            {
                cueDuration = (float)muriHubStageInfo.CuedTaskSwitchingCueDuration,
                delayDuration = (float)muriHubStageInfo.CuedTaskSwitchingDelayDuration,
                probeDuration = (float)muriHubStageInfo.CuedTaskSwitchingProbeDuration,
                feedbackDuration = (float)muriHubStageInfo.CuedTaskSwitchingFeedbackDuration,
                itiDuration = (float)muriHubStageInfo.CuedTaskSwitchingITIDuration,
                trialTimeoutTime = (float)muriHubStageInfo.CuedTrialTimeoutTime
            },
            fixedTrials = muriHubStageInfo.CuedTaskSwitchingTrials,
            fixedPracticeTrials = muriHubStageInfo.CuedTaskSwitchingPracticeTrials,
            fixedPracticeTrials2 = muriHubStageInfo.CuedTaskSwitchingPracticeTrials2,
            fixedPracticeTrials3 = muriHubStageInfo.CuedTaskSwitchingPracticeTrials3,
            datasetId = muriHubStageInfo.CuedTaskSwitchingDatasetId,
            trialJsonFile = muriHubStageInfo.CuedTaskSwitchingTrialJsonFile
        };
    }

    // Set the logging meta
    protected override void SetLoggingMeta(GeneralBatteryStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {
        // Serializes the stage info and scripting context into _loggingMeta for configs built
        // afterwards.
        _loggingMeta = new PartLoggingMeta
        {
            serializedBatteryStageInfo = baseStageInfo.Serialize(),
            serializedScriptingContext = scriptContext.Serialize()
        };
    }

    public void TappedQuit()
    {
        // Quit taps go directly to the confirmed-quit handling.
        OnConfirmedQuit();
    }
}
