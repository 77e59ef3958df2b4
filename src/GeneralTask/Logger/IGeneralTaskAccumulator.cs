/*
 * Accumulates trial outputs one at a time and returns a combined output.
 */
using GeneralTask.Trial;

namespace GeneralTask.Logger
{
  public interface IGeneralTaskAccumulator
  {
    void AddTrialOutput(IGeneralTrialOutput trialOutput);
    IGeneralTaskAccumulatorOutput Output();
  }
}
