/*
 * Tallies trial results into one output object. Each result adds to the collectible counts, the
 * four hit/miss/false-alarm/correct-rejection counts and the navigation counts, and its
 * collectible response time is cached. Output then derives accuracy and the median and mean of the
 * cached times, and returns that same object, so it can be called again after more results.
 * AddResults creates both the output and the list on first use, so Output returns null if no
 * result was ever added.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using _Tasks._EFMat.Shared.GTP;
using EFMat;
using TaskPattern;
using GoNoGo;

namespace GoNoGo
{
    public class GoNoGoTaskAccumulator : GeneralTaskAccumulator
    {
        protected GoNoGoTaskAccumulatorOutput _output;
        /// <summary>
        /// Response times in ms of every trial that had a collectible response, correct or not;
        /// Output reads this list for the median and the mean.
        /// </summary>
        protected List<double> hitResponseTimesMS;

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            if (_output == null)
                _output = new GoNoGoTaskAccumulatorOutput();
            DoAddResults(taskTrialResult, trialOutput);

            //cache all hit response times to calculate avg
            var result = taskTrialResult as GoNoGoTaskTrialResult; 
            if (hitResponseTimesMS == null) 
                hitResponseTimesMS = new List<double>();
            // A zero or negative time is left out, so the list holds only positive values.
            if (result.EvaluatorOutput.HasCollectibleResponse && result.EvaluatorOutput.ResponseTimeMS > 0) 
                hitResponseTimesMS.Add(result.EvaluatorOutput.ResponseTimeMS); 
        }

        protected virtual void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            var result = GtpHelper.CastToConcreteType<GoNoGoTaskTrialResult>(taskTrialResult);
            var evaluatorOutput = result.EvaluatorOutput;

            // Each collectible trial lands in exactly one of four counts, chosen by correctness
            // and timeout: correct and answered is a hit, incorrect and answered a false alarm,
            // incorrect and timed out a miss, and correct and timed out a correct rejection.
            if (evaluatorOutput.HasCollectibleResponse)
            {
                _output.TotalCollectibleTrials++;
                _output.TotalCorrectCollectibles += evaluatorOutput.CollectibleCorrect ? 1 : 0;
                _output.TotalIncorrectCollectibles += evaluatorOutput.CollectibleCorrect ? 0 : 1;
                _output.TotalHits += evaluatorOutput.CollectibleCorrect && !result.timedOut ? 1 : 0;
                _output.TotalFalseAlarms += !evaluatorOutput.CollectibleCorrect && !result.timedOut ? 1 : 0;
                _output.TotalMisses += !evaluatorOutput.CollectibleCorrect && result.timedOut ? 1 : 0;
                _output.TotalCorrectRejections += evaluatorOutput.CollectibleCorrect && result.timedOut ? 1 : 0;
            }
            // Navigation responses are counted on their own, so a trial with both kinds of
            // response adds to both tallies.
            if (evaluatorOutput.HasNavResponse)
            {
                _output.TotalNavTrials++;
                _output.TotalCorrectNavs += result.EvaluatorOutput.NavCorrect ? 1 : 0;
                _output.TotalIncorrectNavs += result.EvaluatorOutput.NavCorrect ? 0 : 1;
            }
        }

        /// <summary>
        /// The derived fields are recomputed from the current counts and times on every call.
        /// </summary>
        public override ITaskAccumulatorOutput Output()
        {
            if (_output != null)
            {
                _output.TotalAccuracy = CalculateTotalAccuracy();

                if (hitResponseTimesMS != null)
                {
                    _output.MedianHitResponseTimesMS = CalculateMedianResponseTime(hitResponseTimesMS);
                    _output.AverageHitResponseTimeMS = CalculateAverageResponseTime();
                }
            }
            return _output; 
        }

        /// <summary>
        /// Hits and correct rejections over all collectible trials. For example, 10 trials with 7
        /// correct, 2 of which timed out (so 5 hits and 2 correct rejections), give (5 + 2) / 10 = 0.7.
        /// </summary>
        private double CalculateTotalAccuracy()
        {
            // Returns 0 when there are no collectible trials, which also keeps the division away
            // from zero.
            if (_output.TotalCollectibleTrials <= 0)
                return 0;

            return (double)(_output.TotalHits + _output.TotalCorrectRejections) / _output.TotalCollectibleTrials;
        }

        /// <summary>
        /// Sorts the list in place, then takes the middle value for an odd count or the mean of the
        /// two middle values for an even one. For example, [300, 100, 200] gives 200 and [100, 200,
        /// 300, 400] gives 250. Returns -1 when no times were cached.
        /// </summary>
        protected double CalculateMedianResponseTime(List<double> responseTimes) 
        { 
            if (hitResponseTimesMS.Count == 0) 
                return -1; 
            responseTimes.Sort(); 
            if (responseTimes.Count % 2 == 1) { 
                return responseTimes[responseTimes.Count / 2]; 
            } 
            return (responseTimes[responseTimes.Count / 2 - 1] + responseTimes[responseTimes.Count / 2]) / 2; 
        } 
            
        /// <summary>
        /// Averages the positive cached times, so [200, 400] gives 300, and returns -1 when none
        /// were cached. The sum is cast to float before the division.
        /// </summary>
        protected double CalculateAverageResponseTime() 
        { 
            if (hitResponseTimesMS.Count == 0) 
                return -1; 
            double totalResponseTime = 0;
            int numValid = 0;
            foreach (double responseTime in hitResponseTimesMS)
            {
                if (responseTime > 0)
                {
                    numValid++;
                    totalResponseTime += responseTime;
                }
            }
            return (float)totalResponseTime / numValid;
        }
    }

    /// <summary>
    /// Plain holder for the totals; the accounting and the two response-time fields are filled only
    /// by the accumulator's Output.
    /// </summary>
    public class GoNoGoTaskAccumulatorOutput : ITaskAccumulatorOutput
    {
        public int TotalCorrectCollectibles { get; set; }
        public int TotalIncorrectCollectibles { get; set; }
        public int TotalCollectibleTrials { get; set; }

        public int TotalCorrectNavs { get; set; }
        public int TotalIncorrectNavs { get; set; }
        public int TotalNavTrials { get; set; }

        public int TotalHits { get; set; }
        public int TotalMisses { get; set; }
        public int TotalFalseAlarms { get; set; }
        public int TotalCorrectRejections { get; set; }

        public double TotalAccuracy { get; set; }

        /// <summary>
        /// Holds -1 when no response times were cached.
        /// </summary>
        public double MedianHitResponseTimesMS { get; set; }

        public double AverageHitResponseTimeMS { get; set; }
    }
}
