using System.Collections.Generic;
using EFMat;
using UnityEngine;

namespace CoreSpan
{
    /// <summary>
    /// accumulator object for letter number sequencing task
    /// Contains values to be logged into the summary
    /// </summary>
    public class CoreSpanAccumulatorOutput : EFMatAccumulatorOutput
    {
        public int totalCorrect;//number_correct
        public int totalIncorrect;// number_incorrect
        public int longestCorrectSequence; //longest sequence with at least one correct answer within timeout
        public int correctCountAtLongestSeen; //total number of trials passed within timout for given sequence length
        /// <summary>
        /// Starts at -1 so the first trial's length is always greater and sets the longest-length
        /// count.
        /// </summary>
        public int longestSequenceLengthSeen = -1; //sequence length with highest trial reached
        public int totalNoResponse;
        public int totalTrials; //total_attempted
        public double totalHitAverageReactionTime; //avg_time (all values)
        public double totalHitMedianReactionTime; //median_time (all values)
        /// <summary>
        /// One entry per distinct sequence length, in the order the lengths first appeared.
        /// </summary>
        public List<CoreSpanAccumulatorOutputBySequenceLength> outputBySequenceLengths = new List<CoreSpanAccumulatorOutputBySequenceLength>();
    }
}
