/*
 * Task panel for the SelneZo task on the MuriTaskModePanel base. It supplies the SelneZo
 * controller and, for a standalone stage, builds a config from a SelneZoTaskStageInfo. That config
 * carries its dataset, trial file, task-only flag and fixed trials, plus a timing config that
 * holds only the inter-trial interval.
 */
using BGC.UI.Panels;
using UnityEngine;
using BGC.Scripting;
using Newtonsoft.Json;
using BGC.UI.Dialogs;
using BGC.IO.NetworkCommunication;
using JALVOTIA;

public class SelneZoTaskModePanel : MuriTaskModePanel
{
    //from SquaredTaskModePanel
    protected override JALVOTIA.Core.ICoreTaskController CreateController()
    {
        return new SelneZo.SelneZoTaskController();
    }

    /// <summary>
    /// Null whenever baseStageInfo is not a SelneZoTaskStageInfo.
    /// </summary>
    protected Stimuli.SelneZoTaskStageInfo StageInfo => baseStageInfo as Stimuli.SelneZoTaskStageInfo;

    protected override JALVOTIA.Core.ICoreTaskConfig CreateTaskConfig()
    {
        if (IsHubManaged())
        {
            return CreateHubManagedTaskConfig();
        }
        else
        {
            // Assumes baseStageInfo is a SelneZoTaskStageInfo. LoggingMeta copies _loggingMeta as
            // it is now, so SetLoggingMeta has to have run first.
            return new SelneZo.SelneZoTaskConfig
            {
                datasetId = StageInfo.DatasetId,
                LoggingMeta = this._loggingMeta,
                taskOnly = StageInfo.TaskOnly,
                trialJsonFile = StageInfo.TrialJsonFile,
                TimingConfig = new SelneZo.SelneZoTimingConfig
                {
                    itiDuration = (float)StageInfo.ITIDuration
                },
                fixedTrials = StageInfo.Trials,
            };
        }
    }


    protected override JALVOTIA.Core.ICoreTaskConfig CreateHubManagedTaskConfig()
    {
        return null;
    }

    // PartModruntimebase
    protected override void SetLoggingMeta(Stimuli.GeneralBatteryStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {

        // Built from the arguments, because the baseStageInfo parameter hides the field of that
        // name.
        _loggingMeta = new JALVOTIA.Core.PartLoggingMeta
        {
            serializedBatteryStageInfo = baseStageInfo.Serialize(),
            serializedScriptingContext = scriptContext.Serialize()
        };
    }

    /// <summary>
    /// Quit button entry that goes straight to the inherited confirmed-quit handler.
    /// </summary>
    public void TappedQuit()
    {
        OnConfirmedQuit(); // Hooked into quit, on confirm do again.
    }
}
