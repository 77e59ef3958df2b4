/*
 * BeginTask only calls ShowQuitPanel and does not read the stage info or scripting context.
 */
using BGC.Scripting;
using Stimuli;

public class XRPsysTrailMakingTaskModePanel : EFMatTaskModePanel
{
    public void BeginTask(XRPsysTrailMakingTaskStageInfo baseStageInfo, GlobalRuntimeContext scriptContext)
    {
        ShowQuitPanel();
    }
}
