using EFMatComparison;

namespace EFMatMagnitude
{
    /// <summary>
    /// Runs a magnitude stage: the comparison tasks over a number set.
    /// </summary>
    public class EFMatMagnitudeController : EFMatComparisonTaskController
    {
    }
}
