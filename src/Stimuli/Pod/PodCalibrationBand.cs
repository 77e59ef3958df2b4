using BGC.Audio;

namespace Stimuli.Pod
{
    /// <summary>
    /// The band of noise that calibrates the Pod: from LowerFrequency to UpperFrequency about
    /// CenterFrequency (NaN for the broad band), on PresentationChannel at TargetRMS.
    /// </summary>
    public class PodCalibrationBand : StimulusBase
    {
        public double CenterFrequency { get; set; }
        public double LowerFrequency { get; set; }
        public double UpperFrequency { get; set; }
        public AudioChannel PresentationChannel { get; set; }
        public double TargetRMS { get; set; }

        public override SoundBase ConstructSound() =>
            new CalibrationRenderer(this, random => CalibrationSounds.Band(LowerFrequency, UpperFrequency, PresentationChannel, TargetRMS, SamplingRate, random));
    }
}
