using System.Collections.Generic;
using EFMat;
using UnityEngine;

namespace CoreSpan
{
    /// <summary>
    /// accumulator object for letter number sequencing task
    /// Contains values to be logged into the summary with sequence length
    /// </summary>
    public class CoreSpanAccumulatorOutputBySequenceLength : EFMatAccumulatorOutput
    {
        public int sequenceLength;
        public int totalCorrect;
        public int totalIncorrect;
        public int totalNoResponse;
        public int totalTrials;
        /// <summary>
        /// Filled in only by the accumulator's Output. Stays 0 when there are no hits.
        /// </summary>
        public double hitAverageReactionTime;
        public double hitMedianReactionTime;
        /// <summary>
        /// Reaction times of correct, non-timed-out trials. Reordered when the median is computed.
        /// </summary>
        public List<double> hitReactionTimesMS = new List<double>();
    }
}
