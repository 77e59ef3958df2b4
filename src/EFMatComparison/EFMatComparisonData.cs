using System.Globalization;
using TaskPattern;
using UnityEngine;

namespace EFMatComparison
{
    /// <summary>
    /// One trial of a comparison: the pair of numbers shown left and right ("3/4" for a fraction),
    /// the kind of stimulus, and for a Stroop trial its condition and the two display sizes.
    /// </summary>
    public class EFMatComparisonDatasetItem
    {
        public enum StimType
        {
            Numbers,
            Animals
        }

        public enum NumberSetLabel
        {
            WholeNumbers,
            Fractions
        }

        public class NumberPair
        {
            public string Number1;
            public string Number2;

            public float Number1Value => Value(Number1);
            public float Number2Value => Value(Number2);

            /// <summary>
            /// A whole number's value, or a fraction's: "3/4" is 0.75.
            /// </summary>
            private static float Value(string number)
            {
                string[] parts = number.Split('/');
                float value = float.Parse(parts[0], CultureInfo.InvariantCulture);
                return parts.Length > 1 ? value / float.Parse(parts[1], CultureInfo.InvariantCulture) : value;
            }
        }

        public StimType stimType;
        /// <summary>
        /// "fractions" for a pair of fractions, "whole" for whole numbers.
        /// </summary>
        public string problemType;
        public NumberPair numberPair;
        /// <summary>
        /// "congruent", "incongruent" or "neutral" for a Stroop trial; empty otherwise.
        /// </summary>
        public string condition = "";
        public int size1;
        public int size2;
    }

    /// <summary>
    /// What one item view shows: its number, laid out by the problem type, at its display size.
    /// </summary>
    public class EFMatComparisonItemConfig
    {
        public string problemType;
        public string numString;
        public int size;
    }

    public class EFMatComparisonFeedbackProperties : ITaskTrialFeedbackProperties
    {
        public EFMatComparisonTimingConfig timingConfig;
        public bool useSubmit;
        /// <summary>
        /// The chosen item: 0 left, 1 right.
        /// </summary>
        public int selectedIndex;
        public bool isCorrect;
        public bool isPractice;
        public bool timedOut;
        /// <summary>
        /// The share of the task's trials done, this one included.
        /// </summary>
        public float progress;
    }

    /// <summary>
    /// The art of a comparison's stimuli, as a skin supplies it.
    /// </summary>
    public class EFMatComparisonStimulusSet : ScriptableObject
    {
    }
}
