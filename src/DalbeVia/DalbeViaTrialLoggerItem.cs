/*
 * The flanker task's item in its trial rows.
 */
using LightJson;

namespace DalbeVia
{
    public partial class DalbeViaTrialLogger
    {
        /// <summary>
        /// Reads the item the configurator holds as its trial config and writes its fields under
        /// fixed column names; each Add returns the row, so the calls chain.
        /// </summary>
        partial void AddItem(JsonObject row)
        {
            DalbeViaDatasetItem trial = _itemConfigurator.TrialConfig;
            row.Add("TrialN", trial.trialN)
                .Add("Stimulus", trial.stim)
                .Add("Response1", trial.resp1)
                .Add("Response2", trial.resp2)
                .Add("TrialType", trial.type)
                .Add("TrialSwitch", trial.trialSwitch)
                .Add("CorrectResponse", trial.correct);
        }
    }
}
