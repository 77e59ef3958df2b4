/*
 * Supplies a single stimulus level, reports whether presentation is dichotic, and gives a left and
 * right level pair.
 */
using BGC.Parameters;
using Stimuli;

namespace Stimuli
{
    [PropertyGroupTitle("Stimulus Level", "")]
    public interface IStimulusLevel : IPropertyGroup
    {
        double GetStimulusLevel();

        bool IsDichotic();

        (double left, double right) GetStimulusLevels();
    }
}
