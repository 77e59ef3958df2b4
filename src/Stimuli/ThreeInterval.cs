/*
 * Configures the three-interval task, reported as TaskType._3I2A. The editor takes its timings in
 * milliseconds, and the IIntervalTaskParameters view converts them to seconds. The intertrial
 * interval and the binary-outcome algorithm are pluggable choices. The same Algorithm instance is
 * returned through both interfaces.
 */
using Stimuli;
using Attribute = System.Attribute;
using BGC.Parameters;
using BGC.Parameters.Algorithms;
using BGC.Parameters.Algorithms.FixedPresentation;
using BGC.Parameters.Algorithms.SimpleStaircase;
using BGC.Parameters.Algorithms.StagedStaircase;
using BGC.Parameters.Algorithms.Progressive;
using BGC.Parameters.Algorithms.ConstantStimulus;
using BGC.Parameters.Algorithms.AdaptiveScan;
using BGC.Parameters.Algorithms.Scripted;

namespace Stimuli
{
	[PropertyChoiceTitle("Three Interval")]
	[DoubleFieldDisplay("InterstimInterval", "Interstimulus Interval", 250.0, 0, 10000, "ms")]
	[DoubleFieldDisplay("MinStimInterval", "Minimum Stimulus Interval", 500.0, 0, 10000, "ms")]
	[DoubleFieldDisplay("FeedbackDuration", "Feedback Duration", 250.0, 0, 10000, "ms")]
	public class ThreeInterval : StimulusPropertyGroup, ITaskConfiguration, IIntervalTaskParameters
	{
		[DisplayInputField("InterstimInterval")]
		public double InterStimulusInterval { get; set; }
		
		[DisplayInputField("MinStimInterval")]
		public double MinimumStimulusInterval { get; set; }
		
		[DisplayInputField("FeedbackDuration")]
		public double FeedbackDuration { get; set; }

		[AppendSelection(typeof(FixedIntertrialInterval), typeof(RovingIntertrialInterval))]
		public IIntertrialInterval IntertrialInterval { get; set; }
		
		[AppendSelection(typeof(FixedPresentationAlgorithm), typeof(SimpleStaircaseAlgorithm), typeof(StagedStaircaseAlgorithm), typeof(ProgressiveAlgorithm), typeof(ConstantStimulusAlgorithm), typeof(AdaptiveScanAlgorithm), typeof(ScriptedAlgorithm))]
		public IBinaryOutcomeAlgorithm Algorithm { get; set; }

		#region ITaskParameters implementation

		TaskType ITaskConfiguration.GetTaskType()
		{
			return TaskType._3I2A;
		}

		IAlgorithm ITaskConfiguration.GetAlgorithm()
		{
			return Algorithm;
		}
		#endregion

		#region IIntervalTaskParameters implementation

		/// <summary>
		/// The interval style is fixed at Sterile and cannot be configured.
		/// </summary>
		IntervalStyle IIntervalTaskParameters.IntervalStyle => IntervalStyle.Sterile;

		/// <summary>
		/// Converts milliseconds to seconds: the default of 250 ms becomes 0.25. The minimum
		/// stimulus interval and feedback duration below use the same conversion, so 500 ms becomes
		/// 0.5 and 250 ms becomes 0.25.
		/// </summary>
		double IIntervalTaskParameters.InterStimulusInterval => 0.001 * this.InterStimulusInterval;

		double IIntervalTaskParameters.MinimumStimulusInterval => 0.001 * this.MinimumStimulusInterval;

		double IIntervalTaskParameters.FeedbackDuration => 0.001 * this.FeedbackDuration;

		/// <summary>
		/// Unlike the three timings above, this value is passed through from the selected
		/// intertrial-interval strategy without the 0.001 conversion.
		/// </summary>
		double IIntervalTaskParameters.InterTrialInterval => IntertrialInterval.GetDuration();

		IBinaryOutcomeAlgorithm IIntervalTaskParameters.GetAlgorithm()
		{
			return Algorithm;
		}
		#endregion
	}
}
