using System;
using System.Collections.Generic;
using System.Linq;
using BGC.Audio;
using BGC.Audio.Audiometry;

namespace Pod
{
    /// <summary>
    /// What a view of the Pod's calibration shows: the frequencies of each kind of stimulus, and
    /// the largest error (dB) over both ears at each (the broad band's at any frequency).
    /// </summary>
    public interface IViewPodCalibration
    {
        IEnumerable<double> GetFrequencies(FrequencySource source);

        double GetLargestError(FrequencySource source, double frequency);
    }

    /// <summary>
    /// A calibration's errors: how far its levels at no attenuation lie from the reference
    /// calibration's.
    /// </summary>
    public class ViewPodSingleCalibration : IViewPodCalibration
    {
        private readonly CalibrationProfile profile;

        public ViewPodSingleCalibration(CalibrationProfile profile) => this.profile = profile;

        public IEnumerable<double> GetFrequencies(FrequencySource source) => ViewPodCalibrationErrors.Frequencies(profile, source);

        public double GetLargestError(FrequencySource source, double frequency)
        {
            int hertz = (int)Math.Round(frequency);
            PodReferenceCalibration.AttenuatorSetting reference =
                source == FrequencySource.Oscillator ? PodReferenceCalibration.GetOscillatorAttenuatorSettingForRefLevel(hertz)
                : source == FrequencySource.PureTone ? PodReferenceCalibration.GetPureToneAttenuatorSettingForRefLevel(hertz)
                : source == FrequencySource.NarrowBand ? PodReferenceCalibration.GetNarrowbandAttenuatorSettingForRefLevel(hertz)
                : PodReferenceCalibration.GetBroadbandAttenuatorSettingForRefLevel();
            return ViewPodCalibrationErrors.Largest(channel => profile.MaxLevelSPL(source, channel, frequency) - (reference.refLevelSPL + reference.attenuation));
        }
    }

    /// <summary>
    /// Two calibrations' differences: how far their levels at no attenuation lie apart, at the
    /// frequencies both measured.
    /// </summary>
    public class ViewPodCompareCalibration : IViewPodCalibration
    {
        private readonly CalibrationProfile profileA;
        private readonly CalibrationProfile profileB;

        public ViewPodCompareCalibration(CalibrationProfile profileA, CalibrationProfile profileB)
        {
            this.profileA = profileA;
            this.profileB = profileB;
        }

        public IEnumerable<double> GetFrequencies(FrequencySource source) =>
            ViewPodCalibrationErrors.Frequencies(profileA, source).Intersect(ViewPodCalibrationErrors.Frequencies(profileB, source));

        public double GetLargestError(FrequencySource source, double frequency) =>
            ViewPodCalibrationErrors.Largest(channel => profileA.MaxLevelSPL(source, channel, frequency) - profileB.MaxLevelSPL(source, channel, frequency));
    }

    /// <summary>
    /// A validation's errors: how far each ear's measured level lay from the level attempted.
    /// </summary>
    public class ViewPodValidation : IViewPodCalibration
    {
        private readonly ValidationResults results;

        public ViewPodValidation(ValidationResults results) => this.results = results;

        public IEnumerable<double> GetFrequencies(FrequencySource source) =>
            source == FrequencySource.BroadBand ? Enumerable.Empty<double>() : Set(source).Points.Select(p => p.Frequency);

        public double GetLargestError(FrequencySource source, double frequency)
        {
            IEnumerable<LevelValidation> levels = source == FrequencySource.BroadBand ? results.Broadband.Points
                : Set(source).Points.Where(p => p.Frequency == frequency).SelectMany(p => p.Levels.Points);
            return levels.SelectMany(l => new[] { l.LeftLevelSPL - l.AttemptedLevelSPL, l.RightLevelSPL - l.AttemptedLevelSPL })
                .Where(e => !double.IsNaN(e)).Select(Math.Abs).DefaultIfEmpty(double.NaN).Max();
        }

        private ValidationSet<FrequencyValidation> Set(FrequencySource source) =>
            source == FrequencySource.Oscillator ? results.Oscillator : source == FrequencySource.PureTone ? results.PureTone : results.Narrowband;
    }

    internal static class ViewPodCalibrationErrors
    {
        public static IEnumerable<double> Frequencies(CalibrationProfile profile, FrequencySource source) =>
            profile.Points.Where(p => p.Source == source).Select(p => p.Frequency).Distinct().OrderBy(f => f);

        /// <summary>
        /// The larger error of the two ears, by its size; NaN where neither was measured.
        /// </summary>
        public static double Largest(Func<AudioChannel, double> error) =>
            new[] { error(AudioChannel.Left), error(AudioChannel.Right) }.Where(e => !double.IsNaN(e)).Select(Math.Abs).DefaultIfEmpty(double.NaN).Max();
    }
}
