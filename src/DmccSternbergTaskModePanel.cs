/*
 * Builds the Sternberg controller and a DmccSternbergTaskConfig from stage settings. It uses a
 * DmccSternbergTaskStageInfo in standalone mode, or the Sternberg-prefixed fields of a
 * MuriHubTaskStageInfo when IsHubManaged() is true. The timing has six parts: two list durations,
 * a delay, the probe, the ITI and a trial timeout. Only the standalone path sets the dataset
 * source from the stage, and only it sets button opacities and keyboard input. Both paths copy
 * _loggingMeta, which SetLoggingMeta fills.
 */
using BGC.Scripting;
using DmccSternberg;
using JALVOTIA;
using JALVOTIA.Core;
using Stimuli;

public class DmccSternbergTaskModePanel : MuriTaskModePanel
{
    protected override ICoreTaskController CreateController()
    {
        return new DmccSternbergTaskController();
    }

    // separating this for code cleanliness
    protected DmccSternbergTaskStageInfo StageInfo => baseStageInfo as DmccSternbergTaskStageInfo;

    /// <summary>
    /// The hub check guards StageInfo, which is null when baseStageInfo is a hub stage.
    /// </summary>
    protected override ICoreTaskConfig CreateTaskConfig()
    {
        if (IsHubManaged()){
            return CreateHubManagedTaskConfig();
        }
        
        // Every timing value is cast to float. The two list durations and the delay map to
        // list1Duration, list2Duration and delay.
        return new DmccSternbergTaskConfig
        {
            LoggingMeta = _loggingMeta,
            taskOnly = StageInfo.TaskOnly,
            enableTutorial = StageInfo.EnableTutorial,
            enablePractice = StageInfo.EnablePractice,
            enableRemedial = StageInfo.EnableRemedial,
            TimingConfig = new DmccSternbergTimingConfig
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
    /// The dataset id and trial file are fixed to "default" and an empty name.
    /// </summary>
    protected override ICoreTaskConfig CreateHubManagedTaskConfig()
    {
        // Null unless baseStageInfo is a MuriHubTaskStageInfo, and the first read below then
        // throws.
        MuriHubTaskStageInfo muriHubStageInfo = baseStageInfo as MuriHubTaskStageInfo;
        
        // The trial timeout reads the unprefixed hub field, while the other timings use
        // Sternberg-specific ones. Opacities and keyboard input stay at the config's defaults.
        return new DmccSternbergTaskConfig
        {
            LoggingMeta = _loggingMeta,
            taskOnly = muriHubStageInfo.SternbergTaskOnly,
            enableTutorial = muriHubStageInfo.SternbergEnableTutorial,
            enablePractice = muriHubStageInfo.SternbergEnablePractice,
            enableRemedial = muriHubStageInfo.SternbergEnableRemedial,
            TimingConfig = new DmccSternbergTimingConfig
            {
                list1Duration = (float)muriHubStageInfo.SternbergList1Duration,
                list2Duration = (float)muriHubStageInfo.SternbergList2Duration,
                delay = (float)muriHubStageInfo.SternbergDelayDuration,
                probeDuration = (float)muriHubStageInfo.SternbergProbeDuration,
                iti = (float)muriHubStageInfo.SternbergITIDuration,
                trialTimeoutTime = (float)muriHubStageInfo.TrialTimeoutTime
            },
            fixedTrials = muriHubStageInfo.SternbergTrials,
            fixedPracticeTrials = muriHubStageInfo.SternbergPracticeTrials,
            datasetId = "default",
            trialJsonFile = ""
        };
    }

    // Set the logging meta
    protected override void SetLoggingMeta(GeneralBatteryStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {
        // Serializes the stage info and scripting context into _loggingMeta for configs built
        // after this call.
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
