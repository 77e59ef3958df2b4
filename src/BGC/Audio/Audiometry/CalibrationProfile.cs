using System;
using System.Collections.Generic;
using System.Linq;

namespace BGC.Audio.Audiometry
{
    /// <summary>
    /// The kinds of stimulus a Pod calibration measures: pure tones and narrow bands played as
    /// streams, tones of the Pod's own oscillator, and one broad band.
    /// </summary>
    public enum FrequencySource
    {
        PureTone,
        NarrowBand,
        Oscillator,
        BroadBand
    }

    /// <summary>
    /// When the calibration's output filters apply: ActiveWhenCalibrated, while a calibration is
    /// in use.
    /// </summary>
    public enum FilterBehavior
    {
        ActiveWhenCalibrated
    }

    /// <summary>
    /// One measurement: the stimulus played at Attenuation (dB) gave LevelSPL on the ear.
    /// </summary>
    public class CalibrationPoint
    {
        public FrequencySource Source { get; set; }
        public AudioChannel Channel { get; set; }
        public double Frequency { get; set; }
        public double LevelSPL { get; set; }
        public double Attenuation { get; set; }

        /// <summary>
        /// The level the stimulus reaches at no attenuation.
        /// </summary>
        public double MaxLevelSPL => LevelSPL + Attenuation;
    }

    /// <summary>
    /// A calibration of the Pod's output, made on Date against the RETSPL of its headphones:
    /// the measurements of each kind of stimulus, frequency and ear.
    /// </summary>
    public class CalibrationProfile
    {
        public CalibrationProfile(RETSPL retspl, FilterBehavior filterBehavior)
        {
            RETSPL = retspl;
            FilterBehavior = filterBehavior;
        }

        public DateTime Date { get; } = DateTime.Now;
        public RETSPL RETSPL { get; }
        public FilterBehavior FilterBehavior { get; }
        public List<CalibrationPoint> Points { get; } = new List<CalibrationPoint>();

        /// <summary>
        /// Complete when every kind of stimulus was measured on both ears.
        /// </summary>
        public bool IsComplete => Enum.GetValues(typeof(FrequencySource)).Cast<FrequencySource>().All(source =>
            Points.Any(p => p.Source == source && p.Channel == AudioChannel.Left) &&
            Points.Any(p => p.Source == source && p.Channel == AudioChannel.Right));

        /// <summary>
        /// The level at no attenuation of that kind of stimulus on that ear at that frequency:
        /// between two measured frequencies it lies on the line between them over the octaves,
        /// beyond them it is the nearest one's; the broad band has one, at any frequency. NaN
        /// where nothing was measured.
        /// </summary>
        public double MaxLevelSPL(FrequencySource source, AudioChannel channel, double frequency)
        {
            CalibrationPoint[] points = Points.Where(p => p.Source == source && p.Channel == channel).OrderBy(p => p.Frequency).ToArray();
            if (points.Length == 0)
            {
                return double.NaN;
            }
            if (source == FrequencySource.BroadBand || frequency <= points[0].Frequency)
            {
                return points[0].MaxLevelSPL;
            }
            CalibrationPoint above = points.FirstOrDefault(p => p.Frequency >= frequency);
            if (above == null)
            {
                return points[points.Length - 1].MaxLevelSPL;
            }
            CalibrationPoint below = points.Last(p => p.Frequency < frequency);
            double position = Math.Log(frequency / below.Frequency) / Math.Log(above.Frequency / below.Frequency);
            return below.MaxLevelSPL + position * (above.MaxLevelSPL - below.MaxLevelSPL);
        }
    }
}
