/*
 * Describes one tone of the Pod's oscillator and builds it step by step. The constructor fixes the
 * frequency, and the builder's calls set the duration and each ear's attenuation, either given
 * directly in dB or estimated from a level through the active audiometric calibration.
 * PodAwareClipPlayer reads the result: it writes the frequency rounded to whole Hz and each
 * attenuation in tenths of a dB (40 dB becomes 400), and it mutes any ear left at NaN.
 */
using BGC.Audio;
using BGC.Audio.Audiometry;

namespace Stimuli.Pod
{
    /// <summary>
    /// A tone of the Pod's oscillator: its frequency (Hz), its duration and each ear's
    /// attenuation (dB; NaN where the ear is muted).
    /// </summary>
    public class OscillatorPresentation
    {
        public double Frequency { get; private set; }
        /// <summary>
        /// Zero unless DurationMS is called. The player schedules the tone's end this many
        /// milliseconds later, so 1500 ends it after 1.5 s.
        /// </summary>
        public int DurationMS { get; private set; }
        public double LeftAttenuation { get; private set; } = double.NaN;
        public double RightAttenuation { get; private set; } = double.NaN;

        public class Builder
        {
            private readonly OscillatorPresentation presentation = new OscillatorPresentation();

            public Builder(double frequency)
            {
                presentation.Frequency = frequency;
            }

            public Builder DurationMS(int durationMS)
            {
                presentation.DurationMS = durationMS;
                return this;
            }

            /// <summary>
            /// The channel's ears at that level, by the active calibration.
            /// </summary>
            public Builder LevelSPL(AudioChannel channel, double levelSPL)
            {
                // Any channel other than Right, Bilateral included, sets the left ear. A later
                // call on the same ear overwrites the earlier value.
                if (channel != AudioChannel.Right)
                {
                    // Uses the frequency the constructor has already set.
                    presentation.LeftAttenuation = AudiometricCalibration.EstimateOscillatorAttenuation(AudiometricCalibration.Source.Active, presentation.Frequency, levelSPL, AudioChannel.Left);
                }
                if (channel != AudioChannel.Left)
                {
                    presentation.RightAttenuation = AudiometricCalibration.EstimateOscillatorAttenuation(AudiometricCalibration.Source.Active, presentation.Frequency, levelSPL, AudioChannel.Right);
                }
                return this;
            }

            public Builder Attenuation(AudioChannel channel, double attenuation)
            {
                if (channel != AudioChannel.Right)
                {
                    presentation.LeftAttenuation = attenuation;
                }
                if (channel != AudioChannel.Left)
                {
                    presentation.RightAttenuation = attenuation;
                }
                return this;
            }

            /// <summary>
            /// Returns the builder's own instance rather than a copy, so further calls on this
            /// builder also change the presentation it has already returned.
            /// </summary>
            public OscillatorPresentation Build() => presentation;
        }
    }
}
