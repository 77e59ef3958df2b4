/*
 * A magnitude response view config that adds no fields to the comparison config.
 */
using EFMatComparison;

namespace EFMatMagnitude
{
    public class EFMatMagnitudeResponseViewConfig : EFMatComparisonResponseViewConfig
    {
    }
}
