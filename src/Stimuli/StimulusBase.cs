using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// The settings of an audio stimulus; ConstructSound makes the renderer that builds its
    /// sounds.
    /// </summary>
    public abstract class StimulusBase : StimulusPropertyGroup
    {
        /// <summary>
        /// Samples per second of the sounds the stimulus builds.
        /// </summary>
        public int SamplingRate => 44100;

        /// <summary>
        /// Whether the transforms apply to the target interval's sound.
        /// </summary>
        public bool ApplyToTargetInterval { get; set; }

        /// <summary>
        /// The transforms applied to the stimulus's sound.
        /// </summary>
        public Transforms.TransformCollection TransformCollection { get; set; }

        public abstract SoundBase ConstructSound();

        /// <summary>
        /// Whether the downloaded modules the stimulus reads are on disk; one that reads none has
        /// them.
        /// </summary>
        public virtual bool GetHasRequiredModules() => true;

        /// <summary>
        /// Where the stimulus sits in its stage's settings, by titles.
        /// </summary>
        public string GetGroupPath() => PropertyGroupExtensions.GetGroupPath(this);
    }
}
