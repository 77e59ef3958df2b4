/*
 * Builds the Stroop controller and a DmccStroopTaskConfig from stage settings. It reads a
 * DmccStroopTaskStageInfo in standalone mode, or the Stroop-prefixed fields of a
 * MuriHubTaskStageInfo when IsHubManaged() is true. The standalone config also sets the blank
 * duration, layout, key labels, dataset source and trial-count selection. The hub config sets only
 * flags, three timings and trial sets. Neither path sets keyboard input or button opacities. Both
 * copy _loggingMeta from SetLoggingMeta.
 */
using BGC.Scripting;
using DmccStroop;
using JALVOTIA;
using JALVOTIA.Core;
using Stimuli;

public class DmccStroopTaskModePanel : MuriTaskModePanel
{
    protected override ICoreTaskController CreateController()
    {
        return new DmccStroopTaskController();
    }

    // separating this for code cleanliness
    protected DmccStroopTaskStageInfo StageInfo => baseStageInfo as DmccStroopTaskStageInfo;

    /// <summary>
    /// Checks hub mode before reading StageInfo, which is null for a hub stage.
    /// </summary>
    protected override ICoreTaskConfig CreateTaskConfig()
    {
        if (IsHubManaged()){
            return CreateHubManagedTaskConfig();
        }
        
        // Timings are cast to float. UseTrialCount, TrialCount, SelectorAlgorithm and
        // TimeConstraint are set only on this path.
        return new DmccStroopTaskConfig
        {
            datasetId = StageInfo.DatasetId,
            trialJsonFile = StageInfo.TrialJsonFile,
            LoggingMeta = _loggingMeta,
            taskOnly = StageInfo.TaskOnly,
            enableTutorial = StageInfo.EnableTutorial,
            enablePractice = StageInfo.EnablePractice,
            enableRemedial = StageInfo.EnableRemedial,
            TimingConfig = new DmccStroopTimingConfig
            {
                stimulusDuration = (float)StageInfo.StimulusDuration,
                iti = (float)StageInfo.ITIDuration,
                trialTimeoutTime = (float)StageInfo.TrialTimeoutTime,
                blankDuration = (float)StageInfo.BlankDuration
            },
            fixedTrials = StageInfo.Trials,
            fixedPracticeTrials = StageInfo.PracticeTrials,
            isLinearLayout = StageInfo.UseLinearLayout,
            showKeyLabels = StageInfo.ShowKeyLabels,   // ← pass-through
            UseTrialCount = StageInfo.UseTrialCount,
            TrialCount = StageInfo.TrialCount,
            SelectorAlgorithm = StageInfo.Algorithm,
            TimeConstraint = StageInfo.TimeConstraint
        };
    }

    /// <summary>
    /// This hub path leaves datasetId and trialJsonFile unset, so they keep the config's defaults.
    /// </summary>
    protected override ICoreTaskConfig CreateHubManagedTaskConfig()
    {
        // Null unless baseStageInfo is a MuriHubTaskStageInfo, and then the first read throws.
        MuriHubTaskStageInfo muriHubStageInfo = baseStageInfo as MuriHubTaskStageInfo;
        
        // No blankDuration is set, and layout, key labels and trial-count selection keep their
        // defaults.
        return new DmccStroopTaskConfig
        {
            LoggingMeta = _loggingMeta,
            taskOnly = muriHubStageInfo.StroopTaskOnly,
            enableTutorial = muriHubStageInfo.StroopEnableTutorial,
            enablePractice = muriHubStageInfo.StroopEnablePractice,
            enableRemedial = muriHubStageInfo.StroopEnableRemedial,
            TimingConfig = new DmccStroopTimingConfig
            {
                stimulusDuration = (float)muriHubStageInfo.StroopStimulusDuration,
                iti = (float)muriHubStageInfo.StroopITIDuration,
                trialTimeoutTime = (float)muriHubStageInfo.StroopTrialTimeoutTime
            },
            fixedTrials = muriHubStageInfo.StroopTrials,
            fixedPracticeTrials = muriHubStageInfo.StroopPracticeTrials
        };
    }

    // Set the logging meta
    protected override void SetLoggingMeta(GeneralBatteryStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {
        // Serializes the stage info and scripting context into _loggingMeta for later configs.
        _loggingMeta = new PartLoggingMeta
        {
            serializedBatteryStageInfo = baseStageInfo.Serialize(),
            serializedScriptingContext = scriptContext.Serialize()
        };
    }

    public void TappedQuit()
    {
        // Quit taps go directly to confirmed quit.
        OnConfirmedQuit();
    }
}
