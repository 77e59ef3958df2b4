/*
 * Running counters for a Back2 run, incremented by Back2Accumulator and written out by
 * Back2SummaryLogger; totalTrials equals the sum of the three outcome counters.
 */
using EFMat;
using NewMuri;

namespace NewBack2 {
public class Back2AccumulatorOutput : EFMatAccumulatorOutput {
  public int totalCorrect;
  public int totalIncorrect;
  public int totalNoResponse;
  public int totalTrials;
  public double minValueLog;
  public double maxValueLog;
  public double valueRange;
  public double averageAbsoluteError;
  public double averageDifference;
  public double timeStarted;
  public double timeFinished;
}
}
