/*
 * Per-trial input read by the sequence controllers: the item and its stimuli, the trial timing,
 * the response-during-stimulus switch, and the single correct response with whether a timeout
 * counts as correct.
 */
using TaskPattern;
using CoreSequence;

namespace MatchToSample
{
    public class MatchToSampleTaskTrialConfig : ITaskTrialConfig, ISingleCorrectResponseProvider<string>
    {
        public MatchToSampleItemConfig itemConfig;
        public MatchToSampleTimingConfig timingConfig;
        public bool disableResponseDuringStim;

        public string CorrectResponse {get;set;}
        public bool CorrectTimeOut {get;set;}
    }
}
