/*
 * Writes one JSON summary of the whole task to the battery log. Finalize takes the accumulator
 * output, or a fresh default output if the argument is not a CoreSpanAccumulatorOutput. It adds
 * the overall totals and reaction-time statistics, then one nested entry per sequence length, then
 * the start and end times.
 */
using BGC.Utility;
using UnityEngine;
using TaskPattern;

namespace CoreSpan
{
    /// <summary>
    /// Task summary logger for the core span sequencing task
    /// </summary>
    public class CoreSpanSummaryLogger : GeneralTaskSummaryLogger
    {
        public LightJson.JsonObject serializedScriptContext;  // Description of task, serialized before start
        // Log name
        public string LogName
        {
            get
            {
                return "LetterNumberSequencing";
            }
        }

        // for calculating duration
        private double _startTime;
        public double StartTime
        {
            // An unset start time (0) falls back to the current epoch time on every read, so a
            // summary with no recorded start shows a start close to its end time.
            get { if (_startTime != 0) { return _startTime; } return BGC.Utility.Epoch.Time; } 
            set { _startTime = value; }
        }

        private CoreSpanTaskConfig _taskConfig;
       
        /// <summary>
        ///  Finalize and log summary for the core span task.
        /// </summary>
        /// <param name="accumulatorOutput">Overall Accumulator for the task</param>
        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            CoreSpanAccumulatorOutput output = accumulatorOutput as CoreSpanAccumulatorOutput ?? new CoreSpanAccumulatorOutput();

            // With the default output, LongestSequence is logged as -1, the output's initial
            // value, and the counts and times as 0.
            LightJson.JsonObject serializedTaskSummary = new LightJson.JsonObject()
                .Add("Parameters", serializedScriptContext)
                .Add("TotalTrials", output.totalTrials)
                .Add("TotalNumCorrect", output.totalCorrect)
                .Add("TotalNumIncorrect", output.totalIncorrect)
                .Add("TotalNoResponse", output.totalNoResponse)
                .Add("LongestCorrectSequence", output.longestCorrectSequence)
                .Add("LongestSequence", output.longestSequenceLengthSeen)
                .Add("TotalHitAverageReactionTime", output.totalHitAverageReactionTime)
                .Add("TotalHitMedianReactionTime", output.totalHitMedianReactionTime);
            foreach(CoreSpanAccumulatorOutputBySequenceLength output_sequence in output.outputBySequenceLengths) {
                LightJson.JsonObject sequence_entry = new LightJson.JsonObject()
                    .Add("Trials", output_sequence.totalTrials)
                    .Add("NumCorrect", output_sequence.totalCorrect)
                    .Add("NumIncorrect", output_sequence.totalIncorrect)
                    .Add("NoResponse", output_sequence.totalNoResponse)
                    .Add("HitAverageReactionTime", output_sequence.hitAverageReactionTime)
                    .Add("HitMedianReactionTime", output_sequence.hitMedianReactionTime);
                // Each length gets its own key, e.g. "SequenceLength=3", in the order the
                // accumulator first saw the lengths.
                serializedTaskSummary.Add($"SequenceLength={output_sequence.sequenceLength}", sequence_entry);
            }
            // EndTime is the moment Finalize runs.
            serializedTaskSummary.Add("StartTime", StartTime).Add("EndTime", BGC.Utility.Epoch.Time);

            // Log results
            LogManager.GetBatteryLog().LogJsonObject(LogName, _startTime, serializedTaskSummary);
        } 

        public void SetTaskConfig(CoreSpanTaskConfig taskConfig)
        {
            _taskConfig = taskConfig;
        }
    }
}
