/*
 * Holds the per-task counters that DmccSternbergAccumulator fills and DmccSternbergSummaryLogger
 * writes; all totals start at zero.
 */
using TaskPattern;

namespace NewDmccSternberg
{

public class DmccSternbergAccumulatorOutput : EFMat.EFMatAccumulatorOutput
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

} // end namespace DmccSternberg
