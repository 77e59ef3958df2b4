/*
 * Finalize takes one summary logger record, which is all this logger declares.
 */
namespace GeneralTask.Logger
{
  public interface IGeneralSummaryLogger
  {
    void Finalize(IGeneralSummaryLoggerRecord summaryLoggerRecord);
  }
}
