/*
 * Supplies the import path for a trial from a controlled string value, choosing the target or
 * standard form by the flag.
 */
using BGC.Parameters;

namespace Stimuli.Custom
{
    [StringFieldDisplay("StandardValue", "Filepath", "standard.wav")]
    public class ControlledImportScheme : ControlledStringProperty, IImportScheme
    {
        string IImportScheme.GetFilepath(bool target)
        {
            return GetValue(target);
        }
    }
}
