/*
 * Trial config carrying the timing that the sequence controllers read.
 */
using TaskPattern;

namespace EFMatFluency
{
    public class EFMatFluencyTrialConfig : GeneralTaskTrialConfig
    {
        public EFMatFluencyTimingConfig timingConfig;
    }
}
