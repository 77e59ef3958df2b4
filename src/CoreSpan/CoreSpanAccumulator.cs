/*
 * Collects each trial's result into one output object, with running totals overall and per
 * sequence length, and keeps reaction times for correct trials that did not time out. AddResults
 * creates the output on the first call and then hands off to DoAddResults. DoAddResults reads the
 * current sequence length from the task config's dataset evaluator, so SetTaskConfig has to be
 * called before any result is added. Output works out averages and medians from the stored
 * reaction-time lists each time it is called, so the figures cover every result added up to that
 * call.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using EFMat;
using TaskPattern;

namespace CoreSpan
{
    public class CoreSpanAccumulator : EFMatAccumulator
    {
        /// <summary>
        /// Reaction time (submit minus presentation) of each correct, non-timed-out trial at every
        /// length; Output uses it for the overall average and median.
        /// </summary>
        private List<double> totalHitReactionTimesMS = new List<double>();
        /// <summary>
        /// Lengths that already have a per-length entry, so each distinct length gets exactly one
        /// entry, in the order it was first seen.
        /// </summary>
        private List<int> sequenceLengthsEncounterd = new List<int>();
        /**
         * getter for the CoreSpan Accumulator Output
         */
        private CoreSpanAccumulatorOutput _output => AccumulatorOutput as CoreSpanAccumulatorOutput;
        /// <summary>
        /// Read on every add to find the current target sequence length.
        /// </summary>
        private CoreSpanTaskConfig _taskConfig;
        private double totalAbsoluteError;
        private double totalAverageDifference;
        /// <summary>
        /// add trial results
        /// </summary>
        /// <param name="taskTrialResult"> Trial Result</param>
        /// <param name="trialOutput"> Trial Output</param>
        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            // The output is created only on the first add, so all later trials accumulate into the
            // same object.
            if (AccumulatorOutput == null)
            {
                AccumulatorOutput = CreateOutputObject();
            }
            DoAddResults(taskTrialResult, trialOutput);
        }

        /// <summary>
        /// Add the trial result to the totals overall and per sequence length
        /// </summary>
        /// <param name="taskTrialResult">Trial Result</param>
        /// <param name="trialOutput">Trial Output</param>
        private void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            CoreSpanTaskTrialResult trialResult = taskTrialResult as CoreSpanTaskTrialResult;
            // The length comes from whatever target sequence the dataset's evaluator holds when
            // this runs, not from the trial result.
            var sequenceLength = _taskConfig.dataset.Evaluator.GetTargetSequence().Length;
            // A new, longer length resets the correct count, because that count only tracks the
            // longest length seen so far. For example, with lengths 3 correct, 3 correct, then 4
            // incorrect, the count resets to 0 at 4 and stays there, so longestCorrectSequence
            // stays 3.
            if (sequenceLength > _output.longestSequenceLengthSeen) {
                _output.correctCountAtLongestSeen = 0;
                _output.longestSequenceLengthSeen = sequenceLength;
            }
            // Trials shorter than the longest length seen do not touch these three fields.
            if (sequenceLength == _output.longestSequenceLengthSeen)
            {
                // A timed-out trial adds nothing here even when isCorrect is set.
                _output.correctCountAtLongestSeen += trialResult.timedOut ? 0 : (trialResult.isCorrect ? 1 : 0);
                if (_output.correctCountAtLongestSeen > 0)
                {
                    // The longest length seen never decreases, so longestCorrectSequence never
                    // decreases either.
                    _output.longestCorrectSequence = _output.longestSequenceLengthSeen;
                }
            }
            if (!sequenceLengthsEncounterd.Contains(sequenceLength))
            {
                sequenceLengthsEncounterd.Add(sequenceLength);
                // The new entry starts with zero counts; the loop below then counts this trial
                // into it.
                _output.outputBySequenceLengths.Add(new CoreSpanAccumulatorOutputBySequenceLength
                {
                    sequenceLength = sequenceLength,
                    totalTrials = 0,
                    totalCorrect = 0,
                    totalIncorrect = 0,
                    totalNoResponse = 0
                });  
            }
            _output.totalTrials += 1;
            // Each trial lands in exactly one of correct, incorrect or no-response, and a timeout
            // overrides isCorrect, so the three totals always add up to totalTrials.
            _output.totalCorrect = trialResult.timedOut ? _output.totalCorrect : (trialResult.isCorrect ? _output.totalCorrect + 1 : _output.totalCorrect);
            _output.totalIncorrect = trialResult.timedOut ? _output.totalIncorrect : (!trialResult.isCorrect ? _output.totalIncorrect + 1 : _output.totalIncorrect);
            _output.totalNoResponse = trialResult.timedOut ? _output.totalNoResponse + 1 : _output.totalNoResponse;
            // The same classification is applied to the matching per-length entry, which always
            // exists because of the block above.
            foreach(CoreSpanAccumulatorOutputBySequenceLength sequenceOutput in _output.outputBySequenceLengths)
            {
                if (sequenceOutput.sequenceLength == sequenceLength)
                {
                    sequenceOutput.totalTrials += 1;
                    sequenceOutput.totalCorrect = trialResult.timedOut ? sequenceOutput.totalCorrect : (trialResult.isCorrect ? sequenceOutput.totalCorrect + 1 : sequenceOutput.totalCorrect);
                    sequenceOutput.totalIncorrect = trialResult.timedOut ? sequenceOutput.totalIncorrect : (!trialResult.isCorrect ? sequenceOutput.totalIncorrect + 1 : sequenceOutput.totalIncorrect);
                    sequenceOutput.totalNoResponse = trialResult.timedOut ? sequenceOutput.totalNoResponse + 1 : sequenceOutput.totalNoResponse;
                    if (trialResult.isCorrect && !trialResult.timedOut) {
                        sequenceOutput.hitReactionTimesMS.Add(trialResult.responseSubmitTime - trialResult.presentationTime);
                    }
                }
            }
            // accumulate hit reaction times 
            if (trialResult.isCorrect && (!trialResult.timedOut)) {
                totalHitReactionTimesMS.Add(trialResult.responseSubmitTime - trialResult.presentationTime);
            }
        }

        private CoreSpanAccumulatorOutput CreateOutputObject()
        {
            return new CoreSpanAccumulatorOutput();
        }

        /// <summary>
        /// Return the accumulator output
        /// </summary>
        /// <returns>Accumulator Log Output</returns>
        public override ITaskAccumulatorOutput Output()
        {
            // calculate averages on output
            foreach(CoreSpanAccumulatorOutputBySequenceLength sequenceOutput in _output.outputBySequenceLengths) {
                // Per-length statistics are recomputed from their lists on every call rather than
                // cached.
                sequenceOutput.hitAverageReactionTime = GetHitAverageReactionTimes(sequenceOutput.hitReactionTimesMS);
                sequenceOutput.hitMedianReactionTime = CalculateMedianReactionTime(sequenceOutput.hitReactionTimesMS);
            }
            _output.totalHitAverageReactionTime = GetHitAverageReactionTimes(totalHitReactionTimesMS);
            // The median step sorts totalHitReactionTimesMS in place, so its stored order changes
            // after each call.
            _output.totalHitMedianReactionTime = CalculateMedianReactionTime(totalHitReactionTimesMS);
            
            return _output;
        }

        /// <summary>
        /// Set Task Config
        /// </summary>
        /// <param name="taskConfig">CoreSpanTaskConfig</param>
        public void SetTaskConfig(CoreSpanTaskConfig taskConfig)
        {
            _taskConfig = taskConfig;
        }

        /// <summary>
        /// average reaction times
        /// </summary>
        /// <param name="reactionTimesInMS">List of reaction times in ms.</param>
        private double GetHitAverageReactionTimes(List<double> reactionTimesInMS)
        {
            // An empty list returns 0.0 instead of dividing by zero, so a length with no hits
            // reports an average of 0.
            if(reactionTimesInMS.Count == 0) {
                return 0.0;
            }
            double hitAndCorrectResponseTimes = 0;
            foreach(double value in reactionTimesInMS) {
                hitAndCorrectResponseTimes += value;
            }
            // For example, [400, 500, 900] gives 1800 / 3 = 600.
            double hitAverageReactionTime = hitAndCorrectResponseTimes / (double) reactionTimesInMS.Count; // calculate averages
            return hitAverageReactionTime;
        }
        private double CalculateMedianReactionTime(List<double> reactionTimesInMS)
        {
            if (reactionTimesInMS.Count == 0) {
                return 0.0;
            }
            // The sort changes the caller's list; later adds append unsorted values, and each call
            // sorts again.
            reactionTimesInMS.Sort();
            double medianReactionTime;
            // Odd count: take the middle element, e.g. [400, 500, 900] gives index 1, so 500. Even
            // count: average the two middle values, e.g. [400, 500, 600, 900] gives (500 + 600) /
            // 2 = 550.
            if (reactionTimesInMS.Count % 2 == 1) {
                medianReactionTime = reactionTimesInMS[reactionTimesInMS.Count / 2];
            }
            else {
                medianReactionTime = (reactionTimesInMS[(reactionTimesInMS.Count / 2) - 1] + reactionTimesInMS[reactionTimesInMS.Count / 2]) / 2.0;
            }
            return medianReactionTime;
        }
    }
}
