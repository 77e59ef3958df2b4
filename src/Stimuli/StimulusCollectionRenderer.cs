using BGC.Audio;

namespace Stimuli
{
    /// <summary>
    /// What stimuli are presented under.
    /// </summary>
    public static class StimulusCollectionRenderer
    {
        /// <summary>
        /// The highest level (dB) a stimulus plays at.
        /// </summary>
        public static double cachedSafetyLimit = Normalization.DefaultSafetyLimit;
    }
}
