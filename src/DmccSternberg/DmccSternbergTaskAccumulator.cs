/*
 * Keeps running trial counts for the summary log. Each result adds one to the trial total and one
 * to exactly one of correct, incorrect or no-response. So after every call the three counts grow
 * by one together, in step with the total.
 */
using BGC.Extensions;
using EFMat;
using JALVOTIA;
using JALVOTIA.Core;
using TaskPattern;


namespace DmccSternberg
{
	public class DmccSternbergAccumulator : EFMatAccumulator
	{
		private DmccSternbergTaskConfig _taskConfig;
		private DmccSternbergAccumulatorOutput _output { get { return AccumulatorOutput as DmccSternbergAccumulatorOutput; } }
		private double totalAbsoluteError;
		private double totalAverageDifference;


		public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
		{
			// The output object is created on the first result, so counting starts from zero.
			if (AccumulatorOutput == null)
			{
				AccumulatorOutput = CreateOutputObject();
			}
			DoAddResults(taskTrialResult, trialOutput);
		}


		protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
		{
			DmccSternbergTaskTrialResult r = taskTrialResult as DmccSternbergTaskTrialResult;
			_output.totalTrials++;

			// A timed-out trial changes neither correct nor incorrect, even if isCorrect is set.
			// For example, timedOut=false with isCorrect=true raises only totalCorrect, while
			// timedOut=true raises only totalNoResponse.
			_output.totalCorrect = r.timedOut ? _output.totalCorrect : r.isCorrect ? _output.totalCorrect + 1 : _output.totalCorrect;
			_output.totalIncorrect = r.timedOut ? _output.totalIncorrect : !r.isCorrect ? _output.totalIncorrect + 1 : _output.totalIncorrect;
			_output.totalNoResponse = r.timedOut ? _output.totalNoResponse + 1 : _output.totalNoResponse;
		}


		protected override EFMatAccumulatorOutput CreateOutputObject()
		{
			return new DmccSternbergAccumulatorOutput();
		}


		public override ITaskAccumulatorOutput Output()
		{
			return _output;
		}


		public void SetTaskConfig(DmccSternbergTaskConfig taskConfig)
		{
			_taskConfig = taskConfig;
		}
	}


	public class DmccSternbergAccumulatorOutput : EFMatAccumulatorOutput
	{
		public int totalCorrect;
		public int totalIncorrect;
		public int totalNoResponse;
		public int totalTrials;

		public double minValueLog;
		public double maxValueLog;
		public double valueRange;

		public double averageAbsoluteError;
		public double averageDifference;
	}
}
