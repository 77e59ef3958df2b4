/*
 * One trial row. The string fields and correct come from the JSON loader; the five durations are
 * written later by the data source from its timing config.
 */
namespace NewDmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingDatasetItem
    {
        public string condition;
        public string cue;
        public string probe;
        public string trialType;
        public int correct;
        public string cueColor;
        public string probeColor;
        public string trialSwitch;
        public float cueDuration;
        public float delayDuration;
        public float feedbackDuration;
        public float probeDuration;
        public float itiDuration;
        public string button1Label;
        public string button2Label;
    }
}
