/*
 * Async stage-by-stage controller: initialize, fetch the next stage, report a finished stage, and
 * clean up.
 */
using System.Threading.Tasks;
using Stimuli;

public interface IProgressionSubBatteryController
{
    Task InitializeAsync();
    Task<BatteryStageInfo> GetNextStageToRun();
    Task OnStageFinished(BatteryStageInfo stageInfo);
    void CleanUp();
}
