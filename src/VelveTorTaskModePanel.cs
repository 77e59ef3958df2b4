/*
 * Task panel for the VelveTor task. It supplies the VelveTor controller and builds its config
 * either from a VelveTorTaskStageInfo or, when the stage is hub-managed, from a
 * MuriHubTaskStageInfo's StroopSquared settings. In both builds LoggingMeta copies _loggingMeta,
 * which SetLoggingMeta fills, and keyboard settings come only from the VelveTor stage info.
 */
using BGC.UI.Panels;
using UnityEngine;
using BGC.Scripting;
using Newtonsoft.Json;
using BGC.UI.Dialogs;
using BGC.IO.NetworkCommunication;
using JALVOTIA;

public class VelveTorTaskModePanel : SquaredTaskModePanel
{
    //from SquaredTaskModePanel
    protected override JALVOTIA.Core.ICoreTaskController CreateController()
    {
        return new VelveTor.VelveTorTaskController();
    }

    /// <summary>
    /// Null whenever baseStageInfo is not a VelveTorTaskStageInfo; the hub path reads
    /// a MuriHubTaskStageInfo instead.
    /// </summary>
    protected Stimuli.VelveTorTaskStageInfo StageInfo => baseStageInfo as Stimuli.VelveTorTaskStageInfo;

    protected override JALVOTIA.Core.ICoreTaskConfig CreateTaskConfig()
    {
        // The base class decides hub management, and the answer picks which stage-info type is
        // read.
        if (IsHubManaged())
        {
            return CreateHubManagedTaskConfig();
        }
        else
        {
            // Requires a VelveTorTaskStageInfo, as StageInfo is used without a null check. Every
            // setting, including trial count, selector algorithm, time constraint and the
            // compressed config, comes from the stage, and both times are cast to float.
            return new VelveTor.VelveTorTaskConfig
            {
                LoggingMeta = this._loggingMeta,
                taskOnly = StageInfo.TaskOnly,
                enableTutorial = StageInfo.EnableTutorial,
                enablePractice = StageInfo.EnablePractice,
                enableRemedial = StageInfo.EnableRemedial,
                TimingConfig = new VelveTor.VelveTorTimingConfig
                {
                    itiDuration = (float)StageInfo.ITIDuration,
                    trialTimeoutTime = (float)StageInfo.TrialTimeoutTime
                },
                KeyboardConfig = new JALVOTIA.Core.NewGeneralTaskResponseKeyboardInputConfig
                {
                    keyboardInputObject = new JALVOTIA.Core.NewGeneralTaskResponseKeyboardInput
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
    }


    /// <summary>
    /// Config for a stage driven by the hub that keeps the VelveTor controller but takes task
    /// flags, timing and trial lists from the hub stage. Keyboard values read StageInfo, which is
    /// null unless the stage info is also a VelveTorTaskStageInfo; that gives keys off, a null key
    /// string and labels off. The dataset is fixed to "default" with an empty trial file.
    /// </summary>
    protected override JALVOTIA.Core.ICoreTaskConfig CreateHubManagedTaskConfig()
    {
        // The cast yields null for other stage types, and its fields are read below without a
        // check.
        var hubManagedStageInfo = baseStageInfo as Stimuli.MuriHubTaskStageInfo;
        // Trial count, selector, time constraint and compressed config are left unset and keep the
        // config's defaults; the fixed trial lists come from the hub's Stroop-squared settings.
        return new VelveTor.VelveTorTaskConfig
        {
            LoggingMeta = this._loggingMeta,
            taskOnly = hubManagedStageInfo.StroopSquaredTaskOnly,
            enableTutorial = hubManagedStageInfo.StroopSquaredEnableTutorial,
            enablePractice = hubManagedStageInfo.StroopSquaredEnablePractice,
            enableRemedial = hubManagedStageInfo.StroopSquaredEnableRemedial,
            TimingConfig = new VelveTor.VelveTorTimingConfig
            {
                itiDuration = (float)hubManagedStageInfo.ITIDuration,
                trialTimeoutTime = (float)hubManagedStageInfo.TrialTimeoutTime
            },
            KeyboardConfig = new JALVOTIA.Core.NewGeneralTaskResponseKeyboardInputConfig
            {
                keyboardInputObject = new JALVOTIA.Core.NewGeneralTaskResponseKeyboardInput
                {
                    keysEnabled = StageInfo?.UsingKeyboardInputs ?? false,
                    keyString = StageInfo?.KeyboardInputs
                },
                keyLabelsEnabled = StageInfo?.UsingKeyboardTextLabels ?? false
            },
            fixedTrials = hubManagedStageInfo.StroopSquaredTrials,
            fixedPracticeTrials = hubManagedStageInfo.StroopSquaredPracticeTrials,
            datasetId = "default",
            trialJsonFile = ""
        };

    }
    // PartModruntimebase
    protected override void SetLoggingMeta(Stimuli.GeneralBatteryStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {

        // The meta is built from the arguments, because the baseStageInfo parameter hides the
        // panel's field inside this method.
        _loggingMeta = new JALVOTIA.Core.PartLoggingMeta
        {
            serializedBatteryStageInfo = baseStageInfo.Serialize(),
            serializedScriptingContext = scriptContext.Serialize()
        };
    }

    /// <summary>
    /// Quit button entry that calls the inherited confirmed-quit handler at once, with no prompt of
    /// its own.
    /// </summary>
    public void TappedQuit()
    {
        OnConfirmedQuit(); // Hooked into quit, on confirm do again.
    }
}
