/*
 * Collects validation readings into a tree: one set per stimulus kind, frequency entries within
 * the three tonal sets, and level entries holding each ear's measured level. Add finds or creates
 * the frequency entry, then the level entry, matching both by exact double equality, and writes
 * the reading into the left or right slot. A second reading for the same kind, frequency,
 * attempted level and ear overwrites the first.
 */
using System.Collections.Generic;
using System.Linq;

namespace BGC.Audio.Audiometry
{
    /// <summary>
    /// What a validation measured: for each kind of stimulus and frequency, the levels attempted
    /// and what each ear gave (NaN where that ear was not measured); one broad band.
    /// </summary>
    public class ValidationResults
    {
        public ValidationSet<FrequencyValidation> Oscillator { get; } = new ValidationSet<FrequencyValidation>();
        public ValidationSet<FrequencyValidation> PureTone { get; } = new ValidationSet<FrequencyValidation>();
        public ValidationSet<FrequencyValidation> Narrowband { get; } = new ValidationSet<FrequencyValidation>();
        public ValidationSet<LevelValidation> Broadband { get; } = new ValidationSet<LevelValidation>();

        internal void Add(FrequencySource source, double frequency, double levelSPL, AudioChannel channel, double measuredLevelSPL)
        {
            // The broad band has no frequency layer, so its levels sit directly in Broadband and
            // the frequency argument goes unused.
            ValidationSet<LevelValidation> levels = Broadband;
            if (source != FrequencySource.BroadBand)
            {
                // Any tonal source other than Oscillator and PureTone, here NarrowBand, lands in
                // Narrowband.
                ValidationSet<FrequencyValidation> set = source == FrequencySource.Oscillator ? Oscillator
                    : source == FrequencySource.PureTone ? PureTone : Narrowband;
                FrequencyValidation validation = set.Points.FirstOrDefault(p => p.Frequency == frequency);
                if (validation == null)
                {
                    set.Points.Add(validation = new FrequencyValidation { Frequency = frequency });
                }
                levels = validation.Levels;
            }
            LevelValidation level = levels.Points.FirstOrDefault(p => p.AttemptedLevelSPL == levelSPL);
            if (level == null)
            {
                levels.Points.Add(level = new LevelValidation { AttemptedLevelSPL = levelSPL });
            }
            // Every channel other than Left, including Bilateral and Both, is stored as the right
            // ear.
            if (channel == AudioChannel.Left)
            {
                level.LeftLevelSPL = measuredLevelSPL;
            }
            else
            {
                level.RightLevelSPL = measuredLevelSPL;
            }
        }
    }

    public class ValidationSet<T>
    {
        public List<T> Points { get; } = new List<T>();
    }

    public class FrequencyValidation
    {
        public double Frequency { get; set; }
        public ValidationSet<LevelValidation> Levels { get; } = new ValidationSet<LevelValidation>();
    }

    public class LevelValidation
    {
        public double AttemptedLevelSPL { get; set; }
        /// <summary>
        /// NaN marks an ear not measured at this level; a left-only reading leaves RightLevelSPL
        /// NaN.
        /// </summary>
        public double LeftLevelSPL { get; set; } = double.NaN;
        public double RightLevelSPL { get; set; } = double.NaN;
    }
}
