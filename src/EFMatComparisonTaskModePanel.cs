/*
 * BeginTask stores serialized stage info and scripting context as logging metadata, then starts
 * the task and shows the quit panel. CreateController and CreateTaskConfig build a comparison
 * controller whose task config carries that metadata.
 */
using UnityEngine;

public class EFMatComparisonTaskModePanel : EFMatTaskModePanel
{
    [SerializeField]
    protected EFMatComparison.EFMatComparisonTaskControllerViewElements controllerViewElements;

    protected override EFMat.EFMatGeneralTaskController CreateController()
    {
        return new EFMatComparison.EFMatComparisonTaskController().Configure(new EFMatComparison.EFMatComparisonTaskControllerConfig()
        {
            viewElements = controllerViewElements,
            taskConfg = CreateTaskConfig()
        }) as EFMatComparison.EFMatComparisonTaskController;
    }

    /// <summary>
    /// Virtual so subclasses can extend the config; this version only sets LoggingMeta.
    /// </summary>
    protected virtual EFMatComparison.EFMatComparisonTaskConfig CreateTaskConfig()
    {
        return new EFMatComparison.EFMatComparisonTaskConfig()
        {
            LoggingMeta = _loggingMeta
        };
    }

    public void BeginTask(Stimuli.EFMatComparisonTaskStageInfo baseStageInfo, BGC.Scripting.GlobalRuntimeContext scriptContext)
    {
        Debug.Log("[EFMatComparisonTaskModePanel] BeginTask\n");

        // _loggingMeta must be assigned before CreateTaskConfig runs, because the config copies
        // the field's value at that moment.
        _loggingMeta = new EFMat.EFMatLoggingMeta()
        {
            serializedBatteryStageInfo = baseStageInfo.Serialize(),
            serializedScriptingContext = scriptContext.Serialize()
        };

        BeginEFMatTask(baseStageInfo, scriptContext);

        ShowQuitPanel();
    }
}
