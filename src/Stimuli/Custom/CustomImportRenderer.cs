/*
 * Builds a stimulus buffer by loading the WAV named by the stimulus's import scheme. The target or
 * standard path is joined to the "Modules/Custom" data folder, loaded and RMS-standardized, and a
 * failed load stops composition with an exception.
 */
using System.IO;
using BGC.Audio;
using BGC.IO;
using BGC.Parameters.Exceptions;

namespace Stimuli.Custom
{
    public class CustomImportRenderer : SoundBase
    {
        public CustomImportRenderer(CustomImportStimulus stimulus) : base(stimulus)
        {
        }

        private CustomImportStimulus Stimulus => stimBase as CustomImportStimulus;

        protected override IBGCStream BuildBuffer(bool target, int index)
        {
            // Path.Combine returns the second argument alone when it is rooted, so an absolute
            // path from the scheme bypasses the Modules/Custom folder.
            string path = Path.Combine(DataManagement.PathForDataSubDirectory("Modules", "Custom"), Stimulus.ImportScheme.GetFilepath(target));
            if (!WaveEncoding.LoadBGCStream(path, out var sound))
            {
                throw new ParameterizedCompositionException("Unable to load WAV file: " + path, Stimulus.GetGroupPath());
            }
            return sound
                   .StandardizeRMS();
        }
    }
}
