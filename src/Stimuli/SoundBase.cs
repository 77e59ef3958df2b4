using BGC.Audio;

namespace Stimuli
{
    /// <summary>
    /// Builds the sounds of a stimulus from its settings.
    /// </summary>
    public abstract class SoundBase
    {
        protected readonly StimulusBase stimBase;

        /// <summary>
        /// The random numbers this renderer draws.
        /// </summary>
        protected System.Random Randomizer { get; } = new System.Random();

        protected SoundBase(StimulusBase stimBase)
        {
            this.stimBase = stimBase;
        }

        /// <summary>
        /// The target's sound or the standard's; index numbers the buffers of one stream.
        /// </summary>
        protected abstract IBGCStream BuildBuffer(bool target, int index);

        /// <summary>
        /// A new sound of the stimulus, the target's or the standard's: its one buffer.
        /// </summary>
        public IBGCStream BuildStream(bool target) => BuildBuffer(target, 0);
    }
}
