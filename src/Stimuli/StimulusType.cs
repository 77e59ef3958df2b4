/*
 * Stimulus kinds valued 0 to 7 in declaration order; MAX, valued 8, counts them.
 */
namespace Stimuli
{
    public enum StimulusType
    {
        SpectroTemporalModulation,
        MultiBurst,
        FrequencyModulation,
        SingleClick,
        SequentialClick,
        SpatialRelease,
        Glide,
        GapDetection,
        MAX
    }
}
