/*
 * Builds the AX-CPT controller and a DmccAxCptTaskConfig from stage settings, reading a
 * DmccAxCptTaskStageInfo in standalone mode or the AxCpt-prefixed fields of a MuriHubTaskStageInfo
 * when IsHubManaged() is true. The standalone config is the richer one. It holds a second set of
 * tutorial, practice and remedial flags, a second practice trial set, fixed stimulus duration,
 * button text and opacity, font and ITI colour settings, and keyboard input. The hub config fills
 * only the first flag set and the timings, so the rest keep the config's defaults. Both copy
 * _loggingMeta, which SetLoggingMeta must have filled beforehand to carry the serialized context.
 */
using BGC.Scripting;
using DmccAxCpt;
using JALVOTIA;
using JALVOTIA.Core;
using Stimuli;

public class DmccAxCptTaskModePanel : MuriTaskModePanel
{
    protected override ICoreTaskController CreateController()
    {
        return new DmccAxCptTaskController();
    }

    // separating this for code cleanliness
    protected DmccAxCptTaskStageInfo StageInfo => baseStageInfo as DmccAxCptTaskStageInfo;

    /// <summary>
    /// Checks hub mode before touching StageInfo, whose as cast is null for a hub stage.
    /// </summary>
    protected override ICoreTaskConfig CreateTaskConfig()
    {
        if (IsHubManaged())
        {
            return CreateHubManagedTaskConfig();
        }
        
        // Timing fields are cast from the stage values to float, except fixedStimDuration, which
        // is passed as is. The "2" flags and PracticeTrials2 configure a second tutorial, practice
        // and remedial sequence.
        return new DmccAxCptTaskConfig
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
            TimingConfig = new DmccAxCptTimingConfig
            {
                cueDuration = (float)StageInfo.CueDuration,
                delayDuration = (float)StageInfo.DelayDuration,
                borderDuration = (float)StageInfo.BorderDuration,
                probeDuration = (float)StageInfo.ProbeDuration,
                itiDuration = (float)StageInfo.ITIDuration,
                response1Timeout = (float)StageInfo.Response1TimeoutTime,
                response2Timeout = (float)StageInfo.Response2TimeoutTime,
                fixedStimDuration = StageInfo.FixedStimDuration
            },
            leftButtonText = StageInfo.LeftButtonText,
            rightButtonText = StageInfo.RightButtonText,
            enabledResponseButtonOpacity = StageInfo.EnabledResponseButtonOpacity,
            disabledResponseButtonOpacity = StageInfo.DisabledResponseButtonOpacity,
            fontSize = StageInfo.FontSize,
            fontName = StageInfo.FontName,
            fontStyle = StageInfo.FontStyle,
            itiColor = StageInfo.ITIColor,
            fixedTrials = StageInfo.Trials,
            fixedPracticeTrials = StageInfo.PracticeTrials,
            fixedPracticeTrials2 = StageInfo.PracticeTrials2,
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
    /// Dataset id and trial file are fixed to "default" and an empty name, and the second tutorial,
    /// practice and remedial flags are not set here.
    /// </summary>
    protected override ICoreTaskConfig CreateHubManagedTaskConfig()
    {
        // Null unless baseStageInfo is a MuriHubTaskStageInfo, and the first member read then
        // throws.
        MuriHubTaskStageInfo muriHubStageInfo = baseStageInfo as MuriHubTaskStageInfo;
        
        // Response1 and Response2 timeouts read unprefixed hub fields, while the other timings use
        // AxCpt-specific ones. fixedStimDuration, button text, fonts, colours and keyboard input
        // stay at their defaults.
        return new DmccAxCptTaskConfig
        {
            datasetId = "default",
            trialJsonFile = "",
            LoggingMeta = _loggingMeta,
            taskOnly = muriHubStageInfo.AxCptTaskOnly,
            enableTutorial = muriHubStageInfo.AxCptEnableTutorial,
            enablePractice = muriHubStageInfo.AxCptEnablePractice,
            enableRemedial = muriHubStageInfo.AxCptEnableRemedial,
            
            TimingConfig = new DmccAxCptTimingConfig
            {
                cueDuration = (float)muriHubStageInfo.AxCptCueDuration,
                delayDuration = (float)muriHubStageInfo.AxCptDelayDuration,
                borderDuration = (float)muriHubStageInfo.AxCptBorderDuration,
                probeDuration = (float)muriHubStageInfo.AxCptProbeDuration,
                itiDuration = (float)muriHubStageInfo.AxCptITIDuration,
                response1Timeout = (float)muriHubStageInfo.Response1TimeoutTime,
                response2Timeout = (float)muriHubStageInfo.Response2TimeoutTime
            },
            fixedTrials = muriHubStageInfo.AxCptTrials,
            fixedPracticeTrials = muriHubStageInfo.AxCptPracticeTrials,
            fixedPracticeTrials2 = muriHubStageInfo.AxCptPracticeTrials2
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
