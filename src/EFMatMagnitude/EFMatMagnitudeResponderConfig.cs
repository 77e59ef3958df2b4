/*
 * Responder settings that add the comparison timing, whose response time sets the timeout.
 */
using TaskPattern;
using EFMatComparison;

namespace EFMatMagnitude
{
    public class EFMatMagnitudeResponderConfig : GeneralTaskResponderConfig
    {
        public EFMatComparisonTimingConfig timingConfig;
    }
}
