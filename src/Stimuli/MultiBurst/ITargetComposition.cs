/*
 * Builds the list of target carrier tones from target tone coherence, protective decoherence, a
 * tone composer and a two-dimensional integer tone mask.
 */
using BGC.Audio;
using BGC.Parameters;
using Stimuli.MultiBurst;
using System.Collections.Generic;

namespace Stimuli.MultiBurst
{
    [PropertyGroupTitle("Target Composition", "")]
    public interface ITargetComposition : IPropertyGroup
    {
        List<ComplexCarrierTone> ComposeTargets(ITargetToneCoherence targetToneCoherence,
            ITargetProtectiveDecoherence targetProtectiveDecoherence,
            IToneComposition toneComposer,
            int[,] toneMask);
    }
}
