/*
 * A parameter group titled Import Scheme that returns a file path for the given target flag.
 */
using AVDAT;
using BGC.Parameters;
using Stimuli;
using UnityEngine;

namespace Stimuli.AudioAssessment
{
    [PropertyGroupTitle("Import Scheme", "")]
    public interface IImportSchemeAudioAssessment : IPropertyGroup
    {
        string GetFilepath(bool target);
    }
}
