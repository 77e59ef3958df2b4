using System;
using System.Collections.Generic;

namespace BGC.Audio.Audiometry
{
    /// <summary>
    /// The calibrations of the Pod's output, kept for the session: the saved profiles (the
    /// history, one of them active), the results of the last calibration until they are saved or
    /// dropped, the calibration and validation under way, and the attenuations they give for a
    /// level.
    /// </summary>
    public static class AudiometricCalibration
    {
        public enum CalibrationSet
        {
            Tone,
            Band,
            Broadband
        }

        /// <summary>
        /// Active: the active profile. Calibrated: the last calibration made, its results while
        /// they are unsaved, else the active profile.
        /// </summary>
        public enum Source
        {
            Active,
            Calibrated
        }

        private static readonly List<CalibrationProfile> _history = new List<CalibrationProfile>();
        private static int _active = -1;
        private static CalibrationProfile _calibration;
        private static ValidationResults _validation;
        private static double _errorThreshold = 2.0;

        /// <summary>
        /// The offset (dB) from the microphone's power to the level it hears; NaN until the
        /// microphone is calibrated.
        /// </summary>
        private static double _micCalibrationOffset = double.NaN;

        /// <summary>
        /// The results of the last calibration, until they are saved or dropped.
        /// </summary>
        internal static CalibrationProfile Results { get; set; }

        internal static CalibrationProfile ActiveProfile => _active >= 0 ? _history[_active] : null;

        public static bool HasCalibrationProfile() => ActiveProfile != null;

        /// <summary>
        /// The calibration the summaries show: the unsaved results, else the active profile.
        /// </summary>
        public static CalibrationProfile GetCustomCalibration() => Results ?? ActiveProfile;

        public static void InitiateCalibration(RETSPL retspl, FilterBehavior filterBehavior) =>
            _calibration = new CalibrationProfile(retspl, filterBehavior);

        public static void PushCalibrationValue(double levelSPL, CalibrationSet set, double frequency, AudioChannel channel, double attenuation) =>
            Push(SourceOf(set), levelSPL, frequency, channel, attenuation);

        public static void PushOscillatorCalibrationValue(double levelSPL, double frequency, AudioChannel channel, double attenuation) =>
            Push(FrequencySource.Oscillator, levelSPL, frequency, channel, attenuation);

        /// <summary>
        /// The calibration under way becomes the results, unsaved.
        /// </summary>
        public static void FinalizeCalibrationResults()
        {
            Results = _calibration;
            _calibration = null;
        }

        /// <summary>
        /// Drops the calibration under way.
        /// </summary>
        public static void DropCalibrationResults() => _calibration = null;

        /// <summary>
        /// The attenuation that plays that stimulus at levelSPL on the ear, by the source's
        /// calibration; NaN with none.
        /// </summary>
        public static double EstimateAttenuation(Source source, CalibrationSet set, double frequency, double levelSPL, AudioChannel channel) =>
            Estimate(source, SourceOf(set), frequency, levelSPL, channel);

        public static double EstimateOscillatorAttenuation(Source source, double frequency, double levelSPL, AudioChannel channel) =>
            Estimate(source, FrequencySource.Oscillator, frequency, levelSPL, channel);

        /// <summary>
        /// Starts a validation; its levels are sound pressure levels, which the RETSPL leaves as
        /// they are.
        /// </summary>
        public static void InitiateValidation(RETSPL retspl) => _validation = new ValidationResults();

        public static void PushValidationValue(double levelSPL, CalibrationSet set, double frequency, AudioChannel channel, double attenuation, double measuredLevelSPL) =>
            _validation.Add(SourceOf(set), frequency, levelSPL, channel, measuredLevelSPL);

        public static void PushOscillatorValidationValue(double levelSPL, double frequency, AudioChannel channel, double attenuation, double measuredLevelSPL) =>
            _validation.Add(FrequencySource.Oscillator, frequency, levelSPL, channel, measuredLevelSPL);

        public static ValidationResults FinalizeValidationResults() => _validation;

        public static ValidationResults GetValidationResults() => _validation;

        public static void DropValidationResults() => _validation = null;

        public static double GetCalibrationErrorThreshold() => _errorThreshold;

        public static void SetCalibrationErrorThreshold(double threshold) => _errorThreshold = threshold;

        public static int NumHistoricCalibrationProfiles() => _history.Count;

        public static DateTime GetHistoricCalibrationDate(int index) => _history[index].Date;

        public static bool IsHistoricCalibrationComplete(int index) => _history[index].IsComplete;

        public static bool IsSelectedHistoricCalibrationProfile(int index) => index == _active;

        public static CalibrationProfile GetHistoricCalibrationProfile(int index) => _history[index];

        /// <summary>
        /// Makes that saved profile the active one.
        /// </summary>
        public static void SetCustomCalibration(int index) => _active = index;

        /// <summary>
        /// Keeps the offset from the power the microphone recorded to the level it heard; the
        /// cross-correlation is not used.
        /// </summary>
        public static void SubmitMicCalibrationOffset(double measuredPower, double levelSPL, double crossCorrelation) =>
            _micCalibrationOffset = levelSPL - measuredPower;

        /// <summary>
        /// The results join the history as the active profile.
        /// </summary>
        internal static void SaveResults()
        {
            _history.Add(Results);
            _active = _history.Count - 1;
            Results = null;
        }

        internal static void DeleteActiveProfile()
        {
            _history.RemoveAt(_active);
            _active = -1;
        }

        private static void Push(FrequencySource source, double levelSPL, double frequency, AudioChannel channel, double attenuation) =>
            _calibration.Points.Add(new CalibrationPoint { Source = source, Channel = channel, Frequency = frequency, LevelSPL = levelSPL, Attenuation = attenuation });

        private static double Estimate(Source source, FrequencySource kind, double frequency, double levelSPL, AudioChannel channel)
        {
            CalibrationProfile profile = source == Source.Calibrated ? GetCustomCalibration() : ActiveProfile;
            return (profile?.MaxLevelSPL(kind, channel, frequency) ?? double.NaN) - levelSPL;
        }

        private static FrequencySource SourceOf(CalibrationSet set) =>
            set == CalibrationSet.Tone ? FrequencySource.PureTone : set == CalibrationSet.Band ? FrequencySource.NarrowBand : FrequencySource.BroadBand;
    }
}
