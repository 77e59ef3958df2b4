/*
 * Builds the controller and a DalbeViaTaskConfig for this task from the panel's stage settings.
 * CreateTaskConfig reads a DalbeViaTaskStageInfo unless IsHubManaged() is true. In that case
 * CreateHubManagedTaskConfig takes its values from the Flanker-prefixed fields of a
 * MuriHubTaskStageInfo. Both paths copy _loggingMeta into the config, so SetLoggingMeta should run
 * before either of them. TappedQuit forwards to the base confirmed-quit path.
 */
using BGC.Scripting;
using DalbeVia;
using JALVOTIA;
using JALVOTIA.Core;
using Stimuli;

public class DalbeViaTaskModePanel : SquaredTaskModePanel
{
    protected override ICoreTaskController CreateController()
    {
        return new DalbeViaTaskController();
    }

    // separating this for code cleanliness
    protected DalbeViaTaskStageInfo StageInfo => baseStageInfo as DalbeViaTaskStageInfo;

    /// <summary>
    /// Standalone path: baseStageInfo must be an DalbeViaTaskStageInfo, or the first property
    /// read throws.
    /// </summary>
    protected override ICoreTaskConfig CreateTaskConfig()
    {
        // The hub check runs before any StageInfo access, so the standalone property reads below
        // are reached only outside hub mode.
        if (IsHubManaged()){
            return CreateHubManagedTaskConfig();
        }
        // Only this path sets the trial-count selection (UseTrialCount, TrialCount,
        // SelectorAlgorithm, TimeConstraint) and the compressed config, and the hub config leaves
        // them at their defaults.
        return new DalbeViaTaskConfig
        {
            LoggingMeta = _loggingMeta,
            taskOnly = StageInfo.TaskOnly,
            enableTutorial = StageInfo.EnableTutorial,
            enablePractice = StageInfo.EnablePractice,
            enableRemedial = StageInfo.EnableRemedial,
            TimingConfig = new DalbeViaTimingConfig { itiDuration = (float)StageInfo.ITIDuration, trialTimeoutTime = (float)StageInfo.TrialTimeoutTime },
            KeyboardConfig = new NewGeneralTaskResponseKeyboardInputConfig
            {
                keyboardInputObject = new NewGeneralTaskResponseKeyboardInput
                {
                    keysEnabled = StageInfo.UsingKeyboardInputs,
                    keyString = StageInfo.KeyboardInputs
                },
                keyLabelsEnabled = StageInfo.UsingKeyboardTextLabels
            },
            fixedTrials = StageInfo.Trials,
            fixedPracticeTrials = StageInfo.PracticeTrials,
            UseTrialCount = StageInfo.UseTrialCount,
            TrialCount = StageInfo.TrialCount,
            SelectorAlgorithm = StageInfo.Algorithm,
            TimeConstraint = StageInfo.TimeConstraint,
            datasetId = StageInfo.DatasetId,
            trialJsonFile = StageInfo.TrialJsonFile,
            CompressedConfig = CompressedConfig()
        };
    }
    /// <summary>
    /// The trial settings come from the hub's Flanker fields. The dataset id and trial file are
    /// fixed to "default" and an empty name rather than read from the stage.
    /// </summary>
    protected override ICoreTaskConfig CreateHubManagedTaskConfig()
    {
        // Null unless baseStageInfo is a MuriHubTaskStageInfo, and any member read on it then
        // throws.
        MuriHubTaskStageInfo muriHubStageInfo = baseStageInfo as MuriHubTaskStageInfo;
        
        // ITI and timeout come from the unprefixed hub fields. Keyboard values use
        // null-conditional reads of StageInfo, so when baseStageInfo is not a
        // DalbeViaTaskStageInfo the keys and labels are off and the key string is null.
        return new DalbeViaTaskConfig
        {
            LoggingMeta = _loggingMeta,
            taskOnly = muriHubStageInfo.FlankerTaskOnly,
            enableTutorial = muriHubStageInfo.FlankerEnableTutorial,
            enablePractice = muriHubStageInfo.FlankerEnablePractice,
            enableRemedial = muriHubStageInfo.FlankerEnableRemedial,
            TimingConfig = new DalbeViaTimingConfig { itiDuration = (float)muriHubStageInfo.ITIDuration, trialTimeoutTime = (float)muriHubStageInfo.TrialTimeoutTime },
            KeyboardConfig = new NewGeneralTaskResponseKeyboardInputConfig
            {
                keyboardInputObject = new NewGeneralTaskResponseKeyboardInput
                {
                    keysEnabled = StageInfo?.UsingKeyboardInputs ?? false,
                    keyString = StageInfo?.KeyboardInputs
                },
                keyLabelsEnabled = StageInfo?.UsingKeyboardTextLabels ?? false
            },
            fixedTrials = muriHubStageInfo.FlankerTrials,
            fixedPracticeTrials = muriHubStageInfo.FlankerPracticeTrials,
            datasetId = "default",
            trialJsonFile = ""
        };
    }

    // Set the logging meta
    protected override void SetLoggingMeta(GeneralBatteryStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {
        // Serializes the stage info and scripting context into _loggingMeta, and configs built
        // afterwards pick that up.
        _loggingMeta = new PartLoggingMeta
        {
            serializedBatteryStageInfo = baseStageInfo.Serialize(),
            serializedScriptingContext = scriptContext.Serialize()
        };
    }

    public void TappedQuit()
    {
        // Quit taps skip any prompt here and go directly to the confirmed-quit handling.
        OnConfirmedQuit();
    }
}
