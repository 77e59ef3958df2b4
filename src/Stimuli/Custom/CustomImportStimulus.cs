/*
 * Offers a stimulus that plays an imported WAV, where the selected import scheme names the path
 * and CustomImportRenderer loads it for each target or standard buffer.
 */
using UnityEngine;
using BGC.Parameters;

namespace Stimuli.Custom
{
    [PropertyChoiceTitle("Custom Import", "")]
    [PropertyChoiceInfo("Import a custom WAV file stimulus from \"Modules/Custom/\" in the filesystem.")]
    public class CustomImportStimulus : StimulusBase
    {
        [AppendSelection(typeof(FixedImportScheme), typeof(ScriptedImportScheme), typeof(ControlledImportScheme))]
        public IImportScheme ImportScheme { get; set; }

        public override SoundBase ConstructSound()
        {
            return new CustomImportRenderer(this);
        }
    }
}
