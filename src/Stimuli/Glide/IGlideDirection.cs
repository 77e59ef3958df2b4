/*
 * Supplies the glide direction for the given target flag.
 */
using BGC.Parameters;

namespace Stimuli.Glide
{
    [PropertyGroupTitle("Glide Direction", "")]
    public interface IGlideDirection : IPropertyGroup
    {
        GlideDirection GetGlideDirection(bool target);
    }
}
