/*
 * A plain result container; the accumulator writes the four integer counters, and the summary
 * logger logs those four.
 */
using EFMat;

namespace NewDmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingAccumulatorOutput : EFMatAccumulatorOutput
    {
        public int totalCorrect;
        public int totalIncorrect;
        public int totalNoResponse;
        public int totalTrials;

        public double minValueLog;
        public double maxValueLog;
        public double valueRange;
        public double averageAbsoluteError;
        public double averageDifference;
    }
}
