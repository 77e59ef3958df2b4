/*
 * Tallies PASAT trial outcomes into a running output object that the summary logger reads at the
 * end. AddResults creates the output on first use and then hands each trial to DoAddResults, which
 * skips trial index 0 and bumps the counters. SetTrialData must be called before the first
 * AddResults, because DoAddResults reads the trial index from the configurator it supplies.
 */
using UnityEngine;
using BGC.Utility;
using BGC.Core;
using TaskPattern;
using Accumulator;
using EFMat;

namespace EFMatPasat
{
    public class EFMatPasatAccumulator : EFMatAccumulator
    {
        private EFMatPasatAccumulatorOutput _output { get { return AccumulatorOutput as EFMatPasatAccumulatorOutput; } }
        private EFMatPasatItemConfigurator _trialData;

        public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            if (AccumulatorOutput == null)
            {
                AccumulatorOutput = CreateOutputObject();
            }

            DoAddResults(taskTrialResult, trialOutput);
        }

        protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
        {
            // Trial index 0 is left out of every count, including totalTrials; the trial logger
            // also records that trial without a sum or an answer.
            if (_trialData.trialIndex == 0) { return; }

            EFMatPasatTaskTrialResult pasatResult = taskTrialResult as EFMatPasatTaskTrialResult;

            _output.totalTrials += 1;
            // A timeout outranks the answer. For example, isCorrect true with timedOut true adds 0
            // to correct, 0 to incorrect and 1 to no response, so the three totals always add up
            // to totalTrials.
            _output.totalCorrect += !pasatResult.isCorrect || pasatResult.timedOut ? 0 : 1;
            _output.totalIncorrect += pasatResult.isCorrect || pasatResult.timedOut ? 0 : 1;
            _output.totalNoResponse += pasatResult.timedOut ? 1 : 0;
        }

        protected override EFMatAccumulatorOutput CreateOutputObject()
        {
            return new EFMatPasatAccumulatorOutput();
        }

        public override ITaskAccumulatorOutput Output()
        {
            return _output;
        }

        public void SetTrialData(EFMatPasatItemConfigurator trialData)
        {
            _trialData = trialData;
        }
    }

    public class EFMatPasatAccumulatorOutput : EFMatAccumulatorOutput
    {
        public int totalTrials;
        public int totalCorrect;
        public int totalIncorrect;
        public int totalNoResponse;
    }
}
