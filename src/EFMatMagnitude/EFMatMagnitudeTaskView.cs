/*
 * Empty magnitude subclasses of the EFMat task view and the comparison timing config.
 */
using EFMat;
using EFMatComparison;

namespace EFMatMagnitude
{
    public class EFMatMagnitudeTaskView : EFMatTaskView
    {
    }

    public class EFMatMagnitudeTimingConfig : EFMatComparisonTimingConfig
    {
    }
}
