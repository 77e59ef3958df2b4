/*
 * Returns the stored Value as the target path and asks the selected standard behavior to derive
 * the standard path from that same Value.
 */
using BGC.Parameters;

namespace Stimuli.Custom
{
    [StringFieldDisplay("Value", "Filepath", "test.wav")]
    [StringFieldDisplay("StandardValue", "Filepath", "standard.wav")]
    public class FixedImportScheme : SimpleValueStore<string>, IImportScheme
    {
        [AppendSelection(typeof(MirroredStandardBehavior<string>), typeof(SplitStandardBehavior<string>))]
        public IStandardBehavior<string> StandardBehavior { get; set; }

        string IImportScheme.GetFilepath(bool target)
        {
            if (target)
            {
                return Value;
            }
            else
            {
                // The standard path comes from whichever behavior, mirrored or split, is selected,
                // with Value as its input.
                return StandardBehavior.GetStandard(Value);
            }
        }
    }
}
