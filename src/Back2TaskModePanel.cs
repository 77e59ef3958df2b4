/*
 * Builds the Back2 task's controller and its Back2TaskConfig from the stage settings given to the
 * panel. CreateTaskConfig picks the source of those settings. When IsHubManaged() is true it hands
 * off to CreateHubManagedTaskConfig, which reads Back2-prefixed fields from a
 * MuriHubTaskStageInfo; otherwise it reads a Back2TaskStageInfo through StageInfo. Both paths put
 * the current _loggingMeta into the config, so SetLoggingMeta has to run before the config is
 * built for the serialized stage and scripting context to reach it. TappedQuit sends a quit tap
 * into the base class's confirmed-quit path.
 */
using BGC.Scripting;
using JALVOTIA;
using JALVOTIA.Core;
using Stimuli;
using Back2;

public class Back2TaskModePanel : MuriTaskModePanel
{
    protected override ICoreTaskController CreateController()
    {
        return new Back2TaskController();
    }

    /// <summary>
    /// The as cast yields null when baseStageInfo is any other type, so the standalone path throws
    /// on its first property read in that case.
    /// </summary>
    protected Back2TaskStageInfo StageInfo => baseStageInfo as Back2TaskStageInfo;

    protected override ICoreTaskConfig CreateTaskConfig()
    {
        // The hub check comes first, so StageInfo is never read when the stage is hub-managed.
        if (IsHubManaged())
        {
            return CreateHubManagedTaskConfig();
        }
        
        // Timing values are cast from the stage fields to float. Keyboard input, key labels and
        // button opacities are set only on this standalone path.
        return new Back2TaskConfig()
        {
            LoggingMeta = _loggingMeta,
            taskOnly = StageInfo.TaskOnly,
            enableTutorial = StageInfo.EnableTutorial,
            enablePractice = StageInfo.EnablePractice,
            enableRemedial = StageInfo.EnableRemedial,
            TimingConfig = new Back2TimingConfig
            {
                itiDurationSec = (float)StageInfo.ITIDuration,
                stimDisplayTime = (float)StageInfo.StimulusDisplayTime,
                trialTimeoutTime = (float)StageInfo.TrialTimeoutTime,
                noResponseRequiredTimeoutTime = (float)StageInfo.NoResponseRequiredTimeoutTime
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

    protected override ICoreTaskConfig CreateHubManagedTaskConfig()
    {
        // Null unless baseStageInfo is a MuriHubTaskStageInfo, in which case the first member read
        // below throws.
        MuriHubTaskStageInfo muriHubStageInfo = baseStageInfo as MuriHubTaskStageInfo;
        
        // The two trial timeouts come from unprefixed hub fields, while every other value is
        // Back2-specific. Keyboard and opacity settings are left at the config's defaults.
        return new Back2TaskConfig()
        {
            LoggingMeta = _loggingMeta,
            taskOnly = muriHubStageInfo.Back2TaskOnly,
            enableTutorial = muriHubStageInfo.Back2EnableTutorial,
            enablePractice = muriHubStageInfo.Back2EnablePractice,
            enableRemedial = muriHubStageInfo.Back2EnableRemedial,
            TimingConfig = new Back2TimingConfig
            {
                itiDurationSec = (float)muriHubStageInfo.Back2ITIDuration,
                stimDisplayTime = (float)muriHubStageInfo.Back2StimulusDisplayTime,
                trialTimeoutTime = (float)muriHubStageInfo.TrialTimeoutTime,
                noResponseRequiredTimeoutTime = (float)muriHubStageInfo.NoResponseRequiredTimeoutTime
            },
            fixedTrials = muriHubStageInfo.Back2Trials,
            fixedPracticeTrials = muriHubStageInfo.Back2PracticeTrials,
            datasetId = muriHubStageInfo.Back2DatasetId,
            trialJsonFile = muriHubStageInfo.Back2TrialJsonFile
        };
    }

    // Set the logging meta
    protected override void SetLoggingMeta(GeneralBatteryStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {
        // Stores serialized forms of the stage info and scripting context, and each config built
        // after this call carries them through _loggingMeta.
        _loggingMeta = new PartLoggingMeta
        {
            serializedBatteryStageInfo = baseStageInfo.Serialize(),
            serializedScriptingContext = scriptContext.Serialize()
        };
    }

    public void TappedQuit()
    {
        // A quit tap goes straight to the confirmed-quit handling, with no extra prompt from this
        // class.
        OnConfirmedQuit();
    }
}
