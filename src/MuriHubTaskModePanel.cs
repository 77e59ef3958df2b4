/*
 * Task panel for the MuriHub task: it supplies its controller and builds a MuriHubTaskConfig from
 * a MuriHubTaskStageInfo, with no hub-managed branch. It also exposes its stage info and scripting
 * context through public getters.
 */
using UnityEngine;
using BGC.Scripting;
using Newtonsoft.Json;
using BGC.UI.Dialogs;
using BGC.IO.NetworkCommunication;

public class MuriHubTaskModePanel : JALVOTIA.Core.CoreTaskModePanel
{
    protected override JALVOTIA.Core.ICoreTaskController CreateController()
    {
        return new MuriHub.MuriHubTaskController();
    }

    /// <summary>
    /// Null when baseStageInfo is another type, and CreateTaskConfig reads it without a check, so
    /// the stage must be a MuriHubTaskStageInfo.
    /// </summary>
    protected Stimuli.MuriHubTaskStageInfo StageInfo => baseStageInfo as Stimuli.MuriHubTaskStageInfo;

    protected override JALVOTIA.Core.ICoreTaskConfig CreateTaskConfig()
    {
        {
            // The stage's times are narrowed to float for the timing config, and LoggingMeta is
            // copied by reference, so SetLoggingMeta must run first.
            return new MuriHub.MuriHubTaskConfig
            {
                LoggingMeta = this._loggingMeta,
                TimingConfig = new MuriHub.MuriHubTimingConfig
                {
                    itiDurationSec = (float)StageInfo.ITIDuration,
                    stimDisplayTime = (float)StageInfo.StimulusDisplayTime,
                    trialTimoutTime = (float)StageInfo.TrialTimeoutTime,
                },
                fixedTrials = StageInfo.Trials,
            };
        }
    }

    // PartModruntimebase
    protected override void SetLoggingMeta(Stimuli.GeneralBatteryStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {

        // Builds the meta from the arguments, because the parameter hides the baseStageInfo field.
        _loggingMeta = new JALVOTIA.Core.PartLoggingMeta
        {
            serializedBatteryStageInfo = baseStageInfo.Serialize(),
            serializedScriptingContext = scriptContext.Serialize()
        };
    }

    public void TappedQuit()
    {
        OnConfirmedQuit(); // Hooked into quit, on confirm do again.
    }

    /// <summary>
    /// Public access to the otherwise protected stage info, which is null under the same rule as
    /// StageInfo.
    /// </summary>
    public Stimuli.MuriHubTaskStageInfo GetStageInfo()
    {
        return StageInfo;
    }

    public GlobalRuntimeContext GetRuntimeContext()
    {
        return scriptContext;
    }
}
