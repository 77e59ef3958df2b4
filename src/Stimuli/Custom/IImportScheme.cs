/*
 * Returns an import file path for the given target flag, under the Import Scheme title.
 */
using BGC.Parameters;
using Stimuli;
using UnityEngine;

namespace Stimuli.Custom
{
    [PropertyGroupTitle("Import Scheme", "")]
    public interface IImportScheme : IPropertyGroup
    {
        string GetFilepath(bool target);
    }
}
