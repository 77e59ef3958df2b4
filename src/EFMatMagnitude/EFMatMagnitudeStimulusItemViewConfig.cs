/*
 * Per-item view config carrying one side's comparison item, which decides the layout, text and
 * size.
 */
using EFMat;
using TaskPattern;
using EFMatComparison;

namespace EFMatMagnitude
{
    public class EFMatMagnitudeStimulusItemViewConfig : ITaskViewConfig
    {
        public EFMatComparisonItemConfig itemConfig;
    }
}
