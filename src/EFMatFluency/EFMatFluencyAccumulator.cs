/*
 * Accumulates each trial result of the math fluency task into one output object, counting correct,
 * incorrect and timed-out trials overall and for each operation, and tracking the median and mean
 * reaction times of correct trials. The operation of a trial is read from the item configurator
 * passed to SetTrialData, not from the result, so SetTrialData must be called for the current
 * trial before AddResults. Each call appends to private reaction-time lists and then recomputes
 * every median and average from the whole lists, so after each call the output covers every trial
 * added so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BGC.Utility;
using LightJson;
using TaskPattern;
using UnityEngine;

namespace EFMatFluency
{
    public class EFMatFluencyAccumulator : EFMat.EFMatAccumulator
    {
        /// <summary>
        /// Creates the output through CreateOutputObject on the first call, which is what lets the
        /// _output cast find the fluency type, then hands the counting to DoAddResults.
        /// </summary>
        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            if (AccumulatorOutput == null) AccumulatorOutput = CreateOutputObject();

            DoAddResults(taskTrialResult, trialOutput);
        }

        protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            
            var trialResult = taskTrialResult as EFMatFluencyTaskTrialResult;

            // Rebuilds the overall list if it is null; the per-operation lists have no such guard
            // and rely on their field initializers.
            if (correctReactionTimes == null)
                correctReactionTimes = new List<double>();
            
            if (trialResult.isCorrect)
                correctReactionTimes.Add(trialResult.reactionTime);
            
            // The operation comes from the configurator's symbol. An unrecognised symbol is logged
            // and leaves every per-operation trial count unchanged, but the overall totals below
            // still count the trial.
            switch (_trialData.Trial.operationSymbol)
            {
                case "+":
                    _output.totalAdditionTrials += 1;
                    break;
                case "-":
                    _output.totalSubtractionTrials += 1;
                    break;
                case "x":
                    _output.totalMultiplicationTrials +=1;
                    break;
                case "�":
                    _output.totalDivisionTrials += 1;
                    break;
                default:
                    Debug.LogError("Unknown operation symbol: " + _trialData.Trial.operationSymbol);
                    break;
            }
            
            // This must run before the medians and averages below, because it appends this trial's
            // reaction time to the per-operation list they are computed from.
            AddOperationSpecificReactionTime(taskTrialResult as EFMatFluencyTaskTrialResult);
            _output.totalTrials += 1;
            // Each trial lands in exactly one bucket: correct needs isCorrect and no timeout,
            // incorrect needs neither, and any timeout counts as no response whatever isCorrect
            // says.
            _output.totalCorrect += (!trialResult.isCorrect || trialResult.timedOut) ? 0 : 1;
            _output.totalIncorrect += (trialResult.isCorrect || trialResult.timedOut) ? 0 : 1;
            _output.totalNoResponse += trialResult.timedOut ? 1 : 0;
            // Statistics are recomputed from the full lists on every trial, and an empty list
            // gives 0 instead of calling Average.
            _output.hitMedianReactionTime = GetMedianCorrectReactionTime(correctReactionTimes);
            _output.additionHitMedianReactionTime = GetMedianCorrectReactionTime(correctAdditionReactionTimes);
            _output.subtractionHitMedianReactionTime = GetMedianCorrectReactionTime(correctSubtractionReactionTimes);
            _output.multiplicationHitMedianReactionTime =
                GetMedianCorrectReactionTime(correctMultiplicationReactionTimes);
            _output.divisionHitMedianReactionTime = GetMedianCorrectReactionTime(correctDivisionReactionTimes);
            _output.hitAverageReactionTime = correctReactionTimes.Count > 0
                ? correctReactionTimes.Average()
                : 0;
            _output.additionHitAverageReactionTime = correctAdditionReactionTimes.Count > 0
                ? correctAdditionReactionTimes.Average()
                : 0;
            _output.subtractionHitAverageReactionTime = correctSubtractionReactionTimes.Count > 0
                ? correctSubtractionReactionTimes.Average()
                : 0;
            _output.multiplicationHitAverageReactionTime = correctMultiplicationReactionTimes.Count > 0
                ? correctMultiplicationReactionTimes.Average()
                : 0;
            _output.divisionHitAverageReactionTime = correctDivisionReactionTimes.Count > 0
                ? correctDivisionReactionTimes.Average()
                : 0;
        }

        /// <summary>
        /// AddResults calls this when no output exists yet, and returning the fluency subtype is
        /// what makes the _output cast succeed.
        /// </summary>
        protected override EFMat.EFMatAccumulatorOutput CreateOutputObject()
        {
            return new EFMatFluencyAccumulatorOutput();
        }

        /// <summary>
        /// Returns null until the first AddResults call has created the output.
        /// </summary>
        public override ITaskAccumulatorOutput Output()
        {
            return _output;
        }

        /// <summary>
        /// The item set here classifies every later result until it is replaced.
        /// </summary>
        public void SetTrialData(EFMatFluencyItemConfigurator trialData)
        {
            _trialData = trialData;
        }

        /// <summary>
        /// Returns 0 for a null or empty list. Otherwise it sorts a copy, so the caller's list
        /// keeps its order, and takes the middle value. For 5 values the odd branch picks index
        /// (5+1)/2-1 = 2. For sorted values 100, 200, 300 and 400 the even branch averages indexes
        /// 1 and 2, giving 250.
        /// </summary>
        private double GetMedianCorrectReactionTime(List<double> reactionTimes)
        {
            double medianReactionTime = 0;
            
            if (reactionTimes == null)
                return medianReactionTime;

            if (reactionTimes.Count == 0)
                return medianReactionTime;

            var values = reactionTimes.ToArray();
            
            Array.Sort(values);

            var count = values.Length;
            
            if (count % 2 != 0)
            {
                medianReactionTime = values[(count + 1) / 2 - 1];
            }
            else
            {
                medianReactionTime =
                    (values[count / 2 - 1] +
                     values[count / 2]) / 2.0;
            }

            return medianReactionTime;
        }

        /// <summary>
        /// Per-operation counterpart of the overall tally in DoAddResults. It stores the reaction
        /// time of a correct trial in the matching list and applies the same correct, incorrect and
        /// no-response rules to that operation's counters.
        /// </summary>
        private void AddOperationSpecificReactionTime(EFMatFluencyTaskTrialResult trialResult)
        {
            switch (_trialData.Trial.operationSymbol)
            {
                case "+":
                    if (trialResult.isCorrect)
                        correctAdditionReactionTimes.Add(trialResult.reactionTime);
                    _output.totalAdditionCorrect += (!trialResult.isCorrect || trialResult.timedOut) ? 0 : 1;
                    _output.totalAdditionIncorrect += (trialResult.isCorrect || trialResult.timedOut) ? 0 : 1;
                    _output.totalAdditionNoResponse += trialResult.timedOut ? 1 : 0;
                    break;
                case "-":
                    if (trialResult.isCorrect)
                        correctSubtractionReactionTimes.Add(trialResult.reactionTime);
                    _output.totalSubtractionCorrect += (!trialResult.isCorrect || trialResult.timedOut) ? 0 : 1;
                    _output.totalSubtractionIncorrect += (trialResult.isCorrect || trialResult.timedOut) ? 0 : 1;
                    _output.totalSubtractionNoResponse += trialResult.timedOut ? 1 : 0;
                    break;
                case "x":
                    if (trialResult.isCorrect)
                        correctMultiplicationReactionTimes.Add(trialResult.reactionTime);
                    _output.totalMultiplicationCorrect += (!trialResult.isCorrect || trialResult.timedOut) ? 0 : 1;
                    _output.totalMultiplicationIncorrect += (trialResult.isCorrect || trialResult.timedOut) ? 0 : 1;
                    _output.totalMultiplicationNoResponse += trialResult.timedOut ? 1 : 0;
                    break;
                case "�":
                    if (trialResult.isCorrect)
                        correctDivisionReactionTimes.Add(trialResult.reactionTime);
                    _output.totalDivisionCorrect += (!trialResult.isCorrect || trialResult.timedOut) ? 0 : 1;
                    _output.totalDivisionIncorrect += (trialResult.isCorrect || trialResult.timedOut) ? 0 : 1;
                    _output.totalDivisionNoResponse += trialResult.timedOut ? 1 : 0;
                    break;
                default:
                    Debug.LogError("Unknown operation symbol: " + _trialData.Trial.operationSymbol);
                    break;
            }
        }

        /// <summary>
        /// Typed view of the base class's AccumulatorOutput; the as cast gives null when the output
        /// is missing or of another type.
        /// </summary>
        private EFMatFluencyAccumulatorOutput _output => AccumulatorOutput as EFMatFluencyAccumulatorOutput;
        private EFMatFluencyItemConfigurator _trialData;
        private List<double> correctReactionTimes = new List<double>();
        private List<double>
            correctAdditionReactionTimes = new List<double>();

        private List<double> correctSubtractionReactionTimes = new List<double>();
        private List<double> correctMultiplicationReactionTimes = new List<double>();
        private List<double> correctDivisionReactionTimes = new List<double>();
    }
}
