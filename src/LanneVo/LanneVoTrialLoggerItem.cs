/*
 * The Simon task's item in its trial rows. The build compiles this file into the new Simon task
 * too.
 */
using LightJson;

namespace LanneVo
{
    public partial class LanneVoTrialLogger
    {
        partial void AddItem(JsonObject row)
        {
            LanneVoDatasetItem trial = _itemConfigurator.TrialConfig;
            row.Add("TrialN", trial.trialN)
                .Add("StimLeft", trial.stimLeft)
                .Add("StimRight", trial.stimRight)
                .Add("Response1", trial.resp1)
                .Add("Response2", trial.resp2)
                .Add("TrialType", trial.trialType)
                .Add("TrialSwitch", trial.trialSwitch)
                .Add("CorrectResponse", trial.correct);
        }
    }
}
