/*
 * Declares the gamified go/no-go's titled property group, adding nothing to its common base.
 */
using BGC.Parameters;
using Stimuli;

namespace GoNoGoGamified
{
    [PropertyChoiceTitle("GoNoGo Gamified Properties", "GoNoGoGamifiedPropertyGroup")]
    public class GoNoGoGamifiedPropertyGroup : CommonPropertyGroup, IGamifiedPropertyGroup
    {
    }
}
