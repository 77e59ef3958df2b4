/*
 * The multi-feature task's item in its trial rows: its stimulus items (slot and shape), its
 * response items' images and the right response; the new task adds the item's meta. The build
 * compiles this file into the new task too.
 */
using System.Linq;
using LightJson;

namespace SelneZo
{
    public partial class SelneZoTrialLogger
    {
        partial void AddMeta(JsonObject row);

        partial void AddItem(JsonObject row)
        {
            SelneZoDatasetItem trial = _itemConfigurator.TrialConfig;
            AddMeta(row);
            row.Add("Stimulus", string.Join(" ", trial.stimulusItems.Select(s => s.slotName + ":" + SelneZoStimulusSet.ShapeName(s))))
                .Add("Responses", string.Join(" ", trial.responseItems.Select(r => r.imageName)))
                .Add("CorrectResponse", trial.correct);
        }
    }
}
