/*
 * Lets an implementer produce new battery stage info when a stage is submitted.
 */
using Stimuli;

namespace Stimuli
{
    public interface ISubmitBatteryStageOverride
    {
        BatteryStageInfo SubmitNewBatteryStage();
    }
}
