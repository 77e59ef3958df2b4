/*
 * Per-trial config holding timing, the expected integer response, and the CorrectTimeOut flag that
 * the task sets when correct is 0 or less.
 */
using CoreSequence;
using TaskPattern;

namespace NewVelveTor
{
    public class VelveTorTaskTrialConfig : GeneralTaskTrialConfig, ISingleCorrectResponseProvider<int>
    {
        public VelveTorTimingConfig timingConfig;
        public int CorrectResponse { get; set; }
        public bool CorrectTimeOut { get; set; }
    }
}
