/*
 * Counts trial outcomes into a DmccSternbergAccumulatorOutput. AddResults creates the output
 * object on first use and then hands off to DoAddResults, which bumps the counters. Output returns
 * that same object. The _output property reads the base AccumulatorOutput cast to the derived
 * type, so it is null until the first AddResults call.
 */
using TaskPattern;
using BGC.Utility.Csv;
using UnityEngine;
using EFMat;

namespace NewDmccSternberg
{
public class DmccSternbergAccumulator : EFMatAccumulator
{
	DmccSternbergAccumulatorOutput _output {
		get { return AccumulatorOutput as DmccSternbergAccumulatorOutput; }
	}

	DmccSternbergTaskConfig _taskConfig;

	double totalAbsoluteError;

	double totalAverageDifference;

	public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput) {
	    
	    // Generate outputObject if it doesn't already exist
	    if (AccumulatorOutput == null) {
	        // The object must exist before the counters are touched, because DoAddResults
	        // dereferences _output; without it, the first trial would throw.
	        AccumulatorOutput = CreateOutputObject();
	    }

	    DoAddResults(taskTrialResult, trialOutput);
	}

	protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput) {
	    // Expects a DmccSternbergTaskTrialResult; any other result type casts to null.
	    DmccSternbergTaskTrialResult result = taskTrialResult as DmccSternbergTaskTrialResult;

		_output.totalTrials++;
		// A timed-out trial counts as neither correct nor incorrect. For example, timedOut true
		// with isCorrect false adds only to totalNoResponse, so each trial raises exactly one of
		// the three outcome counters besides totalTrials.
		_output.totalCorrect = result.timedOut ? _output.totalCorrect : result.isCorrect ? _output.totalCorrect + 1 : _output.totalCorrect;
		_output.totalIncorrect = result.timedOut ? _output.totalIncorrect : !result.isCorrect ? _output.totalIncorrect + 1 : _output.totalIncorrect;
		_output.totalNoResponse = result.timedOut ? _output.totalNoResponse + 1 : _output.totalNoResponse;
	}

	protected override EFMatAccumulatorOutput CreateOutputObject() {
	    return new DmccSternbergAccumulatorOutput();
	}

	public override ITaskAccumulatorOutput Output() {
	    return _output;
	}

	public void SetTaskConfig(DmccSternbergTaskConfig taskConfig) {
	    _taskConfig = taskConfig;
	}
}

} // end namespace DmccSternberg
