using System;
using System.Linq;
using BGC.Audio.Audiometry;

namespace BGC.Audio
{
    /// <summary>
    /// How levels map to the output: the calibration the sound verification screen shows, saves
    /// and clears, over the Pod's calibration profiles (AudiometricCalibration).
    /// </summary>
    public static class Calibration
    {
        /// <summary>
        /// Where the mapping of levels comes from: maximumUnaltered is the output at full volume
        /// with no calibration applied; Default the output with no calibration profile;
        /// ActiveProfile the saved profile in use; CalibrationResults the results of the last
        /// calibration, not yet saved.
        /// </summary>
        public enum Source
        {
            maximumUnaltered,
            Default,
            ActiveProfile,
            CalibrationResults
        }

        /// <summary>
        /// The tones a level is verified at, in ascending frequency (ToneFrequencies).
        /// </summary>
        public enum Tone
        {
            Hz250,
            Hz500,
            Hz1000,
            Hz1500,
            Hz2000,
            Hz3000,
            Hz4000,
            Hz6000,
            Hz8000,
            Hz9000,
            Hz10000,
            Hz11200,
            Hz12500,
            Hz14000,
            Hz16000,
            Hz18000,
            Hz20000
        }

        private static readonly double[] ToneFrequencies =
            { 250, 500, 1000, 1500, 2000, 3000, 4000, 6000, 8000, 9000, 10000, 11200, 12500, 14000, 16000, 18000, 20000 };

        public static double GetFrequency(Tone tone) => ToneFrequencies[(int)tone];

        /// <summary>
        /// "500 Hz", "1 kHz", "11.2 kHz".
        /// </summary>
        public static string GetToneName(Tone tone)
        {
            double frequency = GetFrequency(tone);
            return frequency < 1000 ? $"{frequency} Hz" : $"{frequency / 1000} kHz";
        }

        public static string GetStimulusTypeName(AudiometricCalibration.CalibrationSet set)
        {
            switch (set)
            {
                case AudiometricCalibration.CalibrationSet.Tone: return "Tone";
                case AudiometricCalibration.CalibrationSet.Band: return "Narrowband";
                default: return "Broadband";
            }
        }

        /// <summary>
        /// The unsaved results while there are some, else the active profile, else the default.
        /// </summary>
        public static Source GetSourceForVerificationPanel()
        {
            if (AudiometricCalibration.Results != null)
            {
                return Source.CalibrationResults;
            }
            return AudiometricCalibration.HasCalibrationProfile() ? Source.ActiveProfile : Source.Default;
        }

        /// <summary>
        /// The highest level (dB SPL) that every stimulus the source's calibration holds can reach,
        /// and the highest that every pure tone can: the least of their levels at no attenuation.
        /// With no profile (Default), that of a full-scale tone on the uncalibrated output.
        /// </summary>
        public static (double limit, double pureToneCeiling) GetLimitRecommendations(Source source)
        {
            CalibrationProfile profile = source == Source.CalibrationResults ? AudiometricCalibration.Results
                : source == Source.ActiveProfile ? AudiometricCalibration.ActiveProfile : null;
            if (profile == null)
            {
                double fullScale = Normalization.ReferenceLevel + 20.0 * Math.Log10(Math.Sqrt(0.5) / Normalization.StandardRMS);
                return (fullScale, fullScale);
            }
            return (profile.Points.Min(p => p.MaxLevelSPL),
                profile.Points.Where(p => p.Source == FrequencySource.PureTone).Select(p => p.MaxLevelSPL).DefaultIfEmpty(double.NaN).Min());
        }

        /// <summary>
        /// Saves the results of the last calibration as the active profile.
        /// </summary>
        public static void PushCalibrationResults() => AudiometricCalibration.SaveResults();

        /// <summary>
        /// Drops the unsaved results, or deletes the active profile.
        /// </summary>
        public static void DropCalibrationResults(Source source)
        {
            if (source == Source.CalibrationResults)
            {
                AudiometricCalibration.Results = null;
            }
            else if (source == Source.ActiveProfile)
            {
                AudiometricCalibration.DeleteActiveProfile();
            }
        }
    }
}
