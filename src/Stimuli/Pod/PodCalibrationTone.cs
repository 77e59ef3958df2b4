using BGC.Audio;

namespace Stimuli.Pod
{
    /// <summary>
    /// The pure tone that calibrates the Pod: Frequency on PresentationChannel at TargetRMS.
    /// </summary>
    public class PodCalibrationTone : StimulusBase
    {
        public double Frequency { get; set; }
        public AudioChannel PresentationChannel { get; set; }
        public double TargetRMS { get; set; }

        public override SoundBase ConstructSound() =>
            new CalibrationRenderer(this, _ => CalibrationSounds.Tone(Frequency, PresentationChannel, TargetRMS, SamplingRate));
    }
}
