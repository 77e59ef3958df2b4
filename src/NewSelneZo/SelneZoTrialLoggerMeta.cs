/*
 * The new task's item meta in its trial rows.
 */
using LightJson;

namespace NewSelneZo
{
    public partial class SelneZoTrialLogger
    {
        partial void AddMeta(JsonObject row)
        {
            SelneZoDatasetItem trial = _itemConfigurator.TrialConfig;
            row.Add("TrialN", trial.trialNumber)
                .Add("Condition", trial.condition)
                .Add("Congruency", trial.congruency);
        }
    }
}
