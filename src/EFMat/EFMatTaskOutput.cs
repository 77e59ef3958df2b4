using TaskPattern;

namespace EFMat
{
  /// <summary>
  /// What a practice task reports when it ends: whether the practice was failed, so that the
  /// remedial task runs.
  /// </summary>
  public class EFMatTaskOutput : ITaskOutput, ITaskPracticeOutput
  {
    public bool failedPractice;

    public bool FailedPractice() => failedPractice;
  }
}
