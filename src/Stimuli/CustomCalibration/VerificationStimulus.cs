using BGC.Audio;
using BGC.Audio.Audiometry;
using Stimuli.Pod;

namespace Stimuli.CustomCalibration
{
    /// <summary>
    /// What the sound verification screen plays: a tone, the narrow band about its frequency or
    /// the broad band, at StimulusLevel (dB SPL) on PresentationChannel. Through the Pod it plays
    /// at the calibration's reference RMS, which the Pod's attenuators bring to the level; else it
    /// is scaled to the level by CalibrationSource.
    /// </summary>
    public class VerificationStimulus : StimulusBase
    {
        public bool UsePod { get; set; }
        public double StimulusLevel { get; set; }
        public AudiometricCalibration.CalibrationSet StimulusType { get; set; }
        public Calibration.Tone StimulusFrequency { get; set; }
        public AudioChannel PresentationChannel { get; set; }
        public Calibration.Source CalibrationSource { get; set; }

        public override SoundBase ConstructSound() => new CalibrationRenderer(this, Build);

        private IBGCStream Build(System.Random random)
        {
            Normalization.GetAmplitudeFactors(StimulusLevel, StimulusLevel, out double factor, out _, CalibrationSource, Normalization.DefaultSafetyLimit);
            double rms = UsePod ? CalibrationSounds.ReferenceRMS : Normalization.StandardRMS * factor;
            double frequency = Calibration.GetFrequency(StimulusFrequency);
            switch (StimulusType)
            {
                case AudiometricCalibration.CalibrationSet.Tone:
                    return CalibrationSounds.Tone(frequency, PresentationChannel, rms, SamplingRate);
                case AudiometricCalibration.CalibrationSet.Band:
                    (double lower, double upper) = CalibrationSounds.NarrowBand(frequency);
                    return CalibrationSounds.Band(lower, upper, PresentationChannel, rms, SamplingRate, random);
                default:
                    return CalibrationSounds.Band(CalibrationSounds.BroadBandLower, CalibrationSounds.BroadBandUpper, PresentationChannel, rms, SamplingRate, random);
            }
        }
    }
}
