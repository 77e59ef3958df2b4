/*
 * Adds trial records one at a time, lists them, and has a Finalize step.
 */
using System.Collections.Generic;

namespace GeneralTask.Logger
{
  public interface IGeneralTrialLogger
  {
    void AddRecord(IGeneralTrialLoggerRecord record);
    List<IGeneralTrialLoggerRecord> TrialRecords();
    void Finalize();
  }
}
