using TaskPattern;

namespace EFMat
{
  /// <summary>
  /// The totals of a task's trials. A subclass adds its fields and the counts it keeps.
  /// </summary>
  public class EFMatAccumulatorOutput : ITaskAccumulatorOutput
  {
  }

  /// <summary>
  /// Totals a task's trials: the output is created on the first result, and each result is
  /// added to it by DoAddResults. Output() is null until a trial has been added.
  /// </summary>
  public class EFMatAccumulator : GeneralTaskAccumulator
  {
    protected EFMatAccumulatorOutput AccumulatorOutput { get; set; }

    public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
    {
      if (AccumulatorOutput == null)
      {
        AccumulatorOutput = CreateOutputObject();
      }
      DoAddResults(taskTrialResult, trialOutput);
    }

    protected virtual void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput) { }

    protected virtual EFMatAccumulatorOutput CreateOutputObject()
    {
      return new EFMatAccumulatorOutput();
    }

    public override ITaskAccumulatorOutput Output()
    {
      return AccumulatorOutput;
    }
  }
}
